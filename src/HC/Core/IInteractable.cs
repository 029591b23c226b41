/*
 * Contract for interactable objects, where Interact returns a bool result.
 */
using UnityEngine;

namespace HC.Core
{
    public interface IInteractable
    {
        bool Interact();
    }
}
