/*
 * Sets up a level scene when it wakes: it registers itself as the static instance, releases the
 * player and enemies, tints the background and swaps every placeholder enemy and hostage for one
 * generated from the level's presets. All presets are looked up by
 * GameManager.Instance.LevelNumber.InfinityValue. Enemies are replaced in place inside allEnemies,
 * so its size, stored as totalEnemiesCount, becomes the divisor of level progress. RemoveEnemyData
 * later drops each killed enemy, counts the kill and refreshes the default or boss slider
 * depending on stageType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using HyperCasual.Core;
using static HyperCasual.Core.Settings;
using UnityEngine;
using Random = UnityEngine.Random;

public class Level : MonoBehaviour
{
    public enum StageType
    {
        DefaultStage,
        BossStage
    }

    /// <summary>
    /// Selects which UI slider RemoveEnemyData refreshes after each kill.
    /// </summary>
    public StageType stageType;

    [HideInInspector] public LocationType locationType;
    /// <summary>
    /// Indexed in parallel with hostages: hostage i is sent to hostagePoints[i], so this list needs
    /// at least as many entries as hostages.
    /// </summary>
    [HideInInspector] public List<GameObject> hostagePoints;
    [HideInInspector] public List<GameObject> hostageChekPoints;
    /// <summary>
    /// Placeholder objects in the scene; ReplaceHostage swaps each entry for a new instance at the
    /// same position and rotation.
    /// </summary>
    [HideInInspector] public List<GameObject> hostages;

    /// <summary>
    /// Filled from the level's background preset by GetPointsHostage.
    /// </summary>
    [Range(0, 100)]
    public float percentEnemyChange;
    [Range(0, 100)]
    public float percentBigEnemyChange;
    [Range(0, 100)]
    public float percentHostageChange;

    [HideInInspector] public EnemyPreset enemyPreset;
    [HideInInspector] public HostagePreset hostagePreset;
    /// <summary>
    /// Set once in Awake after replacement and used as the divisor for currentLevelProgress; later
    /// removals from allEnemies do not change it.
    /// </summary>
    [HideInInspector] public int totalEnemiesCount;

    /// <summary>
    /// Replacement overwrites each slot with its new instance, and RemoveEnemyData removes killed
    /// enemies.
    /// </summary>
    public List<Enemy> allEnemies;
    /// <summary>
    /// Only CountEnemyKill raises this count.
    /// </summary>
    [field: HideInInspector]
    public int countKillEnemy { get; private set; }

    public List<GameObject> allDrones;
    public List<Waypoint> waypoints = new List<Waypoint>();
    /// <summary>
    /// Fraction of counted enemies killed, reaching 1 when all of them are dead.
    /// </summary>
    [HideInInspector] public float currentLevelProgress;
    /// <summary>
    /// Holds the last Level whose Awake ran.
    /// </summary>
    public static Level instance;

    public void Awake()
    {
        instance = this;
        // False releases the player and enemies unless the player is dead; this runs before
        // ReplaceCharacters, so it acts on the enemies in the scene at that moment.
        StopEveryone(false);
        ChangeBackground(0);
        ReplaceCharacters();
        // Replacement keeps one entry per placeholder, so this equals the number of enemies placed
        // in the scene.
        totalEnemiesCount = allEnemies.Count;

        var player = GameManager.Instance.Player;
        // Without a player the level is still built, but no waypoints are assigned.
        if (player == null)
            return;

        player.AssignWaypoints();
        player.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// True freezes the player and every enemy in allEnemies, false releases them; a dead player
    /// always forces true regardless of the argument; without a player nothing changes.
    /// </summary>
    public void StopEveryone(bool state = true)
    {
        var player = GameManager.Instance.Player;
        if (player == null)
            return;
        if (player.isDead)
            state = true;

        player.playerIsReady = !state;
        player.controller.enabled = !state;
        // The raycast object is switched on in both states.
        player.raycastObject.SetActive(true);
        player.anim.SetInteger("Idle", 0);
        player.drone.gun.blockFire = state;
        player.drone.gun.startBulletFire = !state;
        player.drone.gun.autoAim = !state;

        foreach (var enemy in allEnemies)
        {
            // Frozen enemies target their own position; released ones head for where the player
            // stands at this call, not a tracked target.
            enemy.agent.destination = state ? enemy.transform.position : player.transform.position;
            enemy.allowCheckPlayer = !state;
            enemy.agent.isStopped = state;
            // When exactly one enemy is listed, its killCount is reset to zero on each call.
            if (allEnemies.Count == 1)
                enemy.killCount = 0;

            enemy.animator.SetTrigger(state ? "Idle" : "Run");
            enemy.animator.SetInteger("TalkingIndex", 0);
        }
    }

    /// <summary>
    /// Collects Enemy components from direct children only and appends them to allEnemies without
    /// clearing it first.
    /// </summary>
    public void GetAllEnemiesStage()
    {
        foreach (Transform child in transform)
        {
            var enemy = child.GetComponent<Enemy>();
            if (enemy)
                allEnemies.Add(enemy);
        }
    }

    public void GetLocationType()
    {
        locationType = StageManager.Instance.Data.levelLocationPresets[GameManager.Instance.LevelNumber.InfinityValue].locationType;
    }

    public void GetEnemyPreset()
    {
        enemyPreset = StageManager.Instance.Data.levelEnemyPresets[GameManager.Instance.LevelNumber.InfinityValue];
    }

    public void GetHostagePreset()
    {
        hostagePreset = StageManager.Instance.Data.levelHostagePresets[GameManager.Instance.LevelNumber.InfinityValue];
    }

    /// <summary>
    /// Replaces classic enemies, then big enemies, then hostages, each from the preset for the
    /// current level number.
    /// </summary>
    public void ReplaceCharacters()
    {
        var enemyPreset = StageManager.Instance.Data.levelEnemyPresets[GameManager.Instance.LevelNumber.InfinityValue];
        ReplaceClassicEnemies(enemyPreset);
        ReplaceBigEnemies(enemyPreset);


        var hostagePreset = StageManager.Instance.Data.levelHostagePresets[GameManager.Instance.LevelNumber.InfinityValue];
        ReplaceHostage(hostagePreset);
    }

    public void ReplaceClassicEnemies(EnemyPreset preset)
    {
        // Enemies are told apart by how many stat entries they carry; exactly
        // GameSettings.enemyTypeClassic entries marks a classic enemy. FindAll returns a separate
        // list, so writing into allEnemies inside the loop does not disturb iteration.
        var classicEnemies = allEnemies.FindAll(e => e.stats.Count == GameSettings.enemyTypeClassic);
        for (int i = 0; i < classicEnemies.Count; i++)
        {
            var enemyType = classicEnemies[i].stats.Find(e => e.name == "type").variable.GetValue();
            var enemyTier = preset.entitySettings.levelEnemyTier;
            var maxEnemies = preset.entitySettings.levelMaximumEnemies;
            // The placeholder's "type" stat plus the level's tier and enemy limit go to the
            // preset, which returns the prefab and stat list for the new enemy.
            var stat = preset.GenerateNewEntityStat(enemyType, enemyTier, maxEnemies);
            var enemy = Instantiate(stat.entityPrefab, classicEnemies[i].transform.position, classicEnemies[i].transform.rotation, transform).GetComponent<Enemy>();

            // Relies on prefab child order: child 0 must carry a GunBehaviour and child 2 a
            // Canvas.
            enemy.transform.GetChild(0).GetComponent<GunBehaviour>().infinityAmmo = false;
            enemy.transform.GetChild(2).GetComponent<Canvas>().worldCamera = GameManager.Instance.MainCamera;
            enemy.stats = stat.variableDatas;
            Destroy(classicEnemies[i].gameObject);
            // The new enemy takes the placeholder's slot, so allEnemies keeps its order and size.
            allEnemies[allEnemies.IndexOf(classicEnemies[i])] = enemy;
            classicEnemies[i] = enemy;


            var healt = enemy.stats.Find(n => n.name == "health").variable.GetValue();
            var difficultyRatio = StageManager.Instance.Data.EnemyHealthPercentByDifficulty(healt);

            enemy.health = healt;
            // Health starts at the base value while maxHealth is scaled by the difficulty ratio;
            // base 100 with ratio 0.5 gives health 100 and maxHealth 150.
            enemy.maxHealth = healt + (healt * difficultyRatio);
            enemy.givenCoin = Mathf.RoundToInt(enemy.stats.Find(n => n.name == "coinAmount").variable.GetValue());
            enemy.agent.speed = enemy.speed;
            enemy.damage = enemy.stats.Find(n => n.name == "damage").variable.GetValue();
            enemy.raycastObject.SetActive(false);
            // The integer Random.Range excludes its upper bound, so the idle index is 0 or 1.
            enemy.animator.SetInteger("IdleIndex", UnityEngine.Random.Range(0, 2));
            Rigidbody[] rbs = enemy.GetComponentsInChildren<Rigidbody>();
            foreach (Rigidbody rb in rbs)
            {
                // Every body is first made kinematic; bodies tagged "bullet" stay that way, the
                // rest get the settings below and are then made dynamic.
                rb.isKinematic = true;
                if (rb.transform.CompareTag("bullet"))
                    continue;
                rb.mass = 2;
                rb.angularDrag = 0.001f;
                rb.drag = 1.5f;
                rb.interpolation = RigidbodyInterpolation.Interpolate;
                rb.collisionDetectionMode = CollisionDetectionMode.Discrete;
                rb.isKinematic = false;
            }
        }
    }

    public void ReplaceBigEnemies(EnemyPreset preset)
    {
        // Same steps as ReplaceClassicEnemies, for enemies whose stat list has exactly
        // GameSettings.enemyTypeBig entries.
        var bigEnemies = allEnemies.FindAll(e => e.stats.Count == GameSettings.enemyTypeBig);
        for (int i = 0; i < bigEnemies.Count; i++)
        {
            var enemyType = bigEnemies[i].stats.Find(e => e.name == "type").variable.GetValue();
            var enemyTier = preset.entitySettings.levelEnemyTier;
            var maxEnemies = preset.entitySettings.levelMaximumEnemies;
            var stat = preset.GenerateNewEntityStat(enemyType, enemyTier, maxEnemies);
            var enemy = Instantiate(stat.entityPrefab, bigEnemies[i].transform.position, bigEnemies[i].transform.rotation, transform).GetComponent<Enemy>();

            enemy.transform.GetChild(0).GetComponent<GunBehaviour>().infinityAmmo = false;
            enemy.transform.GetChild(2).GetComponent<Canvas>().worldCamera = GameManager.Instance.MainCamera;
            enemy.stats = stat.variableDatas;
            Destroy(bigEnemies[i].gameObject);
            allEnemies[allEnemies.IndexOf(bigEnemies[i])] = enemy;
            bigEnemies[i] = enemy;

            var healt = enemy.stats.Find(n => n.name == "health").variable.GetValue();
            var difficultyRatio = StageManager.Instance.Data.EnemyHealthPercentByDifficulty(healt);

            enemy.health = healt;
            enemy.maxHealth = healt + (healt * difficultyRatio);
            enemy.givenCoin = Mathf.RoundToInt(enemy.stats.Find(n => n.name == "coinAmount").variable.GetValue());
            enemy.agent.speed = enemy.speed;
            enemy.damage = enemy.stats.Find(n => n.name == "damage").variable.GetValue();
            enemy.raycastObject.SetActive(false);
            enemy.animator.SetInteger("IdleIndex", UnityEngine.Random.Range(0, 2));
            Rigidbody[] rbs = enemy.GetComponentsInChildren<Rigidbody>();
            foreach (Rigidbody rb in rbs)
            {
                rb.isKinematic = true;
                if (rb.transform.CompareTag("bullet"))
                    continue;
                rb.mass = 2;
                rb.angularDrag = 0.001f;
                rb.drag = 1.5f;
                rb.interpolation = RigidbodyInterpolation.Interpolate;
                rb.collisionDetectionMode = CollisionDetectionMode.Discrete;
                rb.isKinematic = false;
            }
        }
    }

    public void ReplaceHostage(HostagePreset preset)
    {
        // One entity is generated for the whole call, so every hostage uses the same prefab.
        var entity = preset.GenerateNewEntityStat();
        for (int i = 0; i < hostages.Count; i++)
        {
            var hostage = Instantiate(entity.entityPrefab, hostages[i].transform.position, hostages[i].transform.rotation, transform);
            Destroy(hostages[i]);
            hostages[i] = hostage;

            var h = hostages[i].GetComponent<Hostage>();
            h.animator.SetInteger("Random", UnityEngine.Random.Range(0, 2));
            h.movePosition = hostagePoints[i].transform.position;
            h.raycastObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns three counters of enemies whose "type" stat equals the value at index 0, 2 or 3 of
    /// the preset's first variable list; an enemy matching several of those values is counted in
    /// each.
    /// </summary>
    public int[] GetCountEnemiesType(EnemyPreset preset, List<Enemy> enemies)
    {
        int[] count = new int[3];
        for (int i = 0; i < enemies.Count; i++)
        {
            if (preset.entitySettings.variablesGenerate[0].variableList[0].value == enemies[i].stats.Find(e => e.name == "type").variable.GetValue())
                count[0] += 1;

            if (preset.entitySettings.variablesGenerate[0].variableList[2].value == enemies[i].stats.Find(e => e.name == "type").variable.GetValue())
                count[1] += 1;

            if (preset.entitySettings.variablesGenerate[0].variableList[3].value == enemies[i].stats.Find(e => e.name == "type").variable.GetValue())
                count[2] += 1;
        }
        return count;
    }

    public IEnumerator AssignEnemies()
    {
        // Waits a tenth of a second, then has every active Waypoint rebuild its enemy list.
        yield return new WaitForSeconds(.1f);
        foreach (var item in GameObject.FindObjectsOfType<Waypoint>())
            item.AssignClosestEnemies();
    }

    public void ChangeBackground(int backgroundPreset)
    {
        GameManager.Instance.BackgroundMaterial.color = StageManager.Instance.Data.levelBackgroundPresets[GameManager.Instance.LevelNumber.InfinityValue].backgroundColor;

        var starIndex = StageManager.Instance.Data.levelBackgroundPresets[GameManager.Instance.LevelNumber.InfinityValue].starIndex;
        // starIndex picks a child of the dynamic atmosphere to activate; no other child is
        // switched off here.
        var shootingStarArea = DynamicSky.instance.dynamicAtmosphere.transform.GetChild(starIndex);
        shootingStarArea.gameObject.SetActive(true);
    }

    public void GetPointsHostage()
    {
        var points = StageManager.Instance.Data.levelBackgroundPresets[GameManager.Instance.LevelNumber.InfinityValue].hostageSpawnLevelPoints;
        percentEnemyChange = points.enemyChance;
        percentBigEnemyChange = points.bigEnemyChance;
        percentHostageChange = points.hostageSpawnChance;

    }

    public void CountEnemyKill()
    {
        countKillEnemy++;
    }
    public void RemoveEnemyData(Enemy enemy)
    {
        // Removing an enemy that is not listed leaves both lists unchanged but still counts a
        // kill.
        GameManager.Instance.Player.enemyInBattle.Remove(enemy.gameObject);
        allEnemies.Remove(enemy);
        CountEnemyKill();
        // The cast makes this a float division: 3 kills of 12 gives 0.25; with totalEnemiesCount
        // at zero it yields infinity instead of throwing.
        currentLevelProgress = (float)countKillEnemy / totalEnemiesCount;

        switch (stageType)
        {
            case StageType.DefaultStage:
                {
                    UIManager.instance.UpdateLevelSlider();
                }
                break;

            case StageType.BossStage:
                {
                    UIManager.instance.UpdateLevelBossSlider();
                }
                break;
        }
    }

    /// <summary>
    /// Sends each hostage to its matching point, then after one second marks every Hostage in the
    /// scene as having the player in range.
    /// </summary>
    public IEnumerator MoveHostages()
    {
        for (int i = 0; i < hostages.Count; i++)
        {
            var hostage = hostages[i].GetComponent<Hostage>();
            hostage.movePosition = hostagePoints[i].transform.position;
            hostage.agent.SetDestination(hostagePoints[i].transform.position);
        }

        yield return new WaitForSeconds(1);
        foreach (var item in GameObject.FindObjectsOfType<Hostage>())
            item.playerInRange = true;
    }

    private void OnDisable()
    {
        // Kills every active DOTween tween, not only those this level started.
        DOTween.KillAll();
    }
}
