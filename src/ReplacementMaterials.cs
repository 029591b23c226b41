/*
 * Swaps materials on every mesh under a chosen root object. GetObjects clears old entries and
 * records one ObjectModule for each child transform that has a MeshRenderer, caching that
 * renderer. ApplyMaterials then goes through each module's presets and replaces every material
 * slot that matches a default material with its new one. Start runs the collection, so
 * selectedObject must be set before then, and ApplyMaterials has renderers to work on only
 * afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static HyperCasual.Core.Settings;
using UnityEngine;

public class ReplacementMaterials : MonoBehaviour
{
    // Objects to find and replace materials on nested objects
    [HideInInspector] public GameObject selectedObject;
    [Space] public List<ObjectModule> objectModules;



    [System.Serializable]
    public class ObjectModule
    {
        // A module object with a meshrenderer collection and materials
        public GameObject Preview;
        [HideInInspector] public GameObject Link;
        [HideInInspector] public MeshRenderer meshRenderer;
        public List<MaterialPresset> materialPressets = new List<MaterialPresset>();
    }
    
    [System.Serializable]
    public class MaterialPresset
    {
        public List<MaterialModule> materialModules;
    }
    
    [System.Serializable]
    public class MaterialModule
    {
        // Module material 
        public LocationType locationType;
        public Material defaultMaterial;
        public Material newMaterial;
    }

    public void Start()
    {
        GetObjects();
    }

    // Gets child objects from selected object and stores it in a list
    public void GetObjects()
    {
        Debug.Log("GetObjects");
        Clear();
        // Includes selectedObject itself; each child gets its own coroutine, and a coroutine's
        // code before its first yield runs right away, so the list is filled before GetObjects
        // returns.
        var childList = selectedObject.GetComponentsInChildren<Transform>();
        foreach (var child in childList)
        {
            StartCoroutine(GetChildsObjectToList(child));
        }
    }

    // Clears all serialized data
    public void Clear()
    {
        Debug.Log("Clear");
        if (objectModules.Count == 0) return;
        // Destroys the Link objects before emptying the list; null entries and entries without a
        // Link are skipped.
        for (int i = objectModules.Count - 1; i >= 0; i--)
        {
            if (objectModules[i] != null && objectModules[i].Link != null)
            {
                DestroyImmediate(objectModules[i].Link);
            }
        }
        objectModules.Clear();
    }

    public ObjectModule CreateObjectModule(GameObject selectedObject)
    {
        return null;
    }

    public void AddObjectModuleToList(GameObject currentObject)
    {
        ObjectModule objectModule = new ObjectModule();
        objectModule.Preview = currentObject;
        GetSettingsObjectModule(objectModule);
        objectModules.Add(objectModule);
    }

    public void GetSettingsObjectModule(ObjectModule objectModule)
    {
        // meshRenderer is null when Preview has none; GetChildsObjectToList adds only objects that
        // have one.
        objectModule.meshRenderer = objectModule.Preview.GetComponent<MeshRenderer>();
    }

    // Coroutine getting objects, to prevent program crashing 
    public IEnumerator GetChildsObjectToList(Transform child)
    {
        if (child.GetComponent<MeshRenderer>())
        {
            AddObjectModuleToList(child.gameObject);
        }

        // The wait comes after the add, so it delays nothing this method does.
        yield return new WaitForEndOfFrame();
    }

    // Method witch change material to all childs
    public void ApplyMaterials()
    {
        foreach (var objectModule in objectModules)
        {
            if (objectModule != null && objectModule.materialPressets.Count != 0)
            {
                foreach (var materialPresset in objectModule.materialPressets)
                {
                    foreach (var materialModule in materialPresset.materialModules)
                    {
                        // Read again for each material module, so a later module sees earlier
                        // replacements: A→C followed by C→D turns an A slot into D.
                        var materials =
                            objectModule.meshRenderer.sharedMaterials;
                        if (materialModule.newMaterial)
                        {
                            for (int i = 0; i < materials.Length; i++)
                            {
                                // Every matching slot is replaced: slots [A, B, A] with default A
                                // and new C become [C, B, C].
                                if (materialModule.defaultMaterial == materials[i])
                                {
                                    materials[i] = materialModule.newMaterial;
                                }
                            }

                            // The edited array has to be assigned back for the renderer to use it.
                            objectModule.meshRenderer.sharedMaterials = materials;
                        }
                        else
                        {
                            // A module without a new material throws and stops all remaining
                            // replacements, including later modules.
                            throw new Exception("Do not select CASE or inadequate for the material, choose HELP");
                        }
                    }
                }
            }
        }
    }
}
