using System;
using System.Collections.Generic;
using UnityEngine;

public class ReplacementMaterialsLegacy : MonoBehaviour
{
    //A list of all materials that need to be replaced
    public List<MaterialObject> materialObjects;
    
    /// <summary>
    /// One material slot per location, six in all.
    /// </summary>
    [System.Serializable]
    public class LocationMaterials
    {
        //All your materials for each location
        //It's really annoying. But the task was to make an option for 6 locations. Sorry
        public Material firstLocation;
        public Material secondLocation;
        public Material thirdLocation;
        public Material fourthLocation;
        public Material fifthLocation;
        public Material sixthLocation;
    }

    [System.Serializable]
    public class MaterialObject
    {
        //To which 3d model should the material be applied
        public LocationMaterials locationMaterials;
        //How many materials does a the 3d model have
        public int numMaterial;
        //Where is the 3D model 
        public List<MeshRenderer> mesh;
    }
    
    public void Start()
    {
        ReplaceMaterials();
    }

    /// <summary>
    /// Empty, so Start leaves the listed meshes unchanged.
    /// </summary>
    public void ReplaceMaterials()
    {
    }
}
