/*
 * Contract for a skin: lock state, name, icon, preview and prefab objects, plus extra data fetched
 * by index.
 */
using UnityEngine;

namespace HC.Core
{
    public interface ISkin
    {
        void UnlockSkin(bool unlock);
        string GetName();
        Sprite GetIcon();
        GameObject InstantiatePreview();
        GameObject GetPreview();
        GameObject GetPrefab();
        Object GetAdditionalData(int dataIndex);
    }
}
