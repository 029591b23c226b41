/*
 * A ScriptableObject asset, made from the DataAssets/Settings create menu, that holds project
 * tunables as public fields set in the Inspector. Gameplay numbers, layer masks and effect prefabs
 * sit at the top level. Nested serializable classes group per-location data, and each
 * LocationPreset ties a LocationType to its enemy and hostage presets, its stage style and its
 * background. EnemyPreset and HostagePreset turn that data into an EntityStat, which pairs the
 * prefab to spawn with one named value per generated stat for enemies.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Serialization;

namespace HyperCasual.Core
{
    /// <summary>
    /// A shared settings asset that represents a centralized location for project wide 
    /// variables and options.
    /// </summary>
    [CreateAssetMenu(fileName = "Settings", menuName = "DataAssets/Settings")]
    public class Settings : ScriptableObject
    {
        [Tooltip("Enable debugging.")]
        public bool debug = false;

        [Tooltip("Godmode for hostage.")]
        public bool hostageGodMode = false;

        [Tooltip("Enable debugging for enemy imposter.")]
        public bool debugImposter = false;

        [Tooltip("The percent for create enemy imposter.")]
        [Range(0, 1)]
        public float percentImposter;

        public float moveDuration = 3.0f;

        public float cameraRotationSmooth = 4;

        public float shellSpeed = 10.0f;

        public float delayThrow = 1.0f;

        public AnimationCurve SlowMotionCurve;

        public LayerMask pierceMask;

        public LayerMask hitMask;

        public LayerMask wallMask;

        /// <summary>
        /// Hidden from the Inspector, so new assets get this code default, while an asset that has
        /// already serialized a value keeps its own.
        /// </summary>
        [HideInInspector] public float shellRotateSpeed = 10000f;

        [HideInInspector] public int shellXRotation = 1000;

        public float speedRgEnemy = 10.0f;

        public float speedEnemyMove = 10.0f;

        public float rangeCheckGround = 1f;

        public LayerMask groundMask;

        public EnemyForce enemyForce;

        public float dynamiteForce;
        public float dynamiteRadius;

        public ParticleSystem BoosterOnlyHeadshotsFire;

        public GameObject BoosterFrostExplosion;

        public GameObject[] hitParticles;

        public Color[] debugEnemyColors;

        /// <summary>
        /// HideInInspector only hides the list: Unity still serializes it, so the presets stay
        /// stored in the asset.
        /// </summary>
        [HideInInspector] public List<CameraPreset> presets;

        public LocationPreset[] locationPresets;

        public enum LocationType
        {
            Classic,
            City,
            Beach,
            Moon,
            Volcano,
            Castle,
            tutorial
        }

        [System.Serializable]
        public class CameraPreset
        {
            public Vector3 position;
            public Vector3 feverModeCamera;
            public Vector3 rotation;
        }

        [System.Serializable]
        public class EnemyForce
        {
            public float bodyForceUp;
            public float bodyForce;
            public float headForceUp;
            public float headForce;
            public float otherBodyForce;
        }

        [System.Serializable]
        public class EnemyPreset
        {
            public List<GameObject> standartEnemies;
            public List<GameObject> bigEnemies;
            public EntitySettings entitySettings = new EntitySettings();

            // variablesGenerate[0] is "type": its values name the standard enemies, then the big ones.
            public EntityStat GenerateNewEntityStat(float type, int tier, int maxEnemies)
            {
                var stat = new EntityStat();
                foreach (var g in entitySettings.variablesGenerate)
                {
                    // Every stat except "type" takes its tier's value, with the tier clamped into
                    // the list, so tier 5 on a three-entry list gives index 2 and tier -1 gives
                    // index 0.
                    var value = g.name == "type" ? type : g.variableList[Mathf.Clamp(tier, 0, g.variableList.Count - 1)].value;
                    // The nested initializer sets value on the Variable that the new VariableData
                    // already holds, instead of assigning a new Variable.
                    stat.variableDatas.Add(new VariableData { name = g.name, variable = { value = value } });
                }
                // The prefab index is the position of type in the first list, found by exact float
                // equality, so type must be one of the listed values.
                int i = entitySettings.variablesGenerate[0].variableList.FindIndex(v => v.value == type);
                // Indices past the standard list go to big enemies: with 3 standard enemies, index
                // 4 picks bigEnemies[1].
                stat.entityPrefab = i < standartEnemies.Count ? standartEnemies[i] : bigEnemies[i - standartEnemies.Count];
                return stat;
            }
        }

        [System.Serializable]
        public class EntitySettings
        {
            public int levelEnemyTier;
            public int levelMaximumEnemies;
            /// <summary>
            /// Order matters, because GenerateNewEntityStat treats entry 0 as the type list that
            /// picks the prefab.
            /// </summary>
            public List<VariableGenerate> variablesGenerate = new List<VariableGenerate>();
        }

        // The values a stat can take, one per tier.
        [System.Serializable]
        public class VariableGenerate
        {
            public string name;
            public List<VariableData.Variable> variableList = new List<VariableData.Variable>();
        }

        public class EntityStat
        {
            public GameObject entityPrefab;
            /// <summary>
            /// Starts empty, and in this code only EnemyPreset fills it, adding one entry per
            /// VariableGenerate.
            /// </summary>
            public EntityStats variableDatas = new EntityStats();
        }

        [System.Serializable]
        public class HostagePreset
        {
            public GameObject maleHostage;
            public GameObject femaleHostage;

            public EntityStat GenerateNewEntityStat()
            {
                // Random.value lies in [0, 1], so each hostage prefab is picked about half the
                // time, and the stat list stays empty.
                return new EntityStat { entityPrefab = Random.value < 0.5f ? maleHostage : femaleHostage };
            }
        }

        [System.Serializable]
        public class LocationPreset
        {
            public LocationType locationType;
            public EnemyPreset enemyPreset;
            public HostagePreset hostagePreset;
            public StageStyle stageStyle;
            public BackgroundPreset backgroundPreset;
        }

        [System.Serializable]
        public class StageStyle
        {
            public Color fogColor;
            public float fogDensity;
            public Material skyBox;
            public Material waterMaterial;
        }

        [System.Serializable]
        public class BackgroundPreset
        {
            public bool disableWater;
            public Color backgroundColor;
            public int starIndex;
            public SpawnChances hostageSpawnLevelPoints = new SpawnChances();
        }

        [System.Serializable]
        public class SpawnChances
        {
            public float enemyChance;
            public float bigEnemyChance;
            public float hostageSpawnChance;
        }

    }
}
