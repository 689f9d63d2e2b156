/*
 * Adds saved fields to the nested GameData class: a data version, arena and boss try counts,
 * current and maximum mana, two effect settings stored as ints, and a nickname and id.
 */
using UnityEngine;

public partial class DataManager : Singleton<DataManager>
{
    public partial class GameData
    {
        /// <summary>
        /// Starts at int.MinValue, the lowest int, so any version assigned later compares greater.
        /// </summary>
        public int dataVersion = int.MinValue;
        public int tryCntArena = LevelManager.DEF_TRYCNT_ARENA;
        public int tryCntBoss = LevelManager.DEF_TRYCNT_BOSS;
         
        public double mpMax = 100.0;
        public double mpCur = 100;

        public int shakeScreen = 1;
        public int damageEffect = 1;

        public string nickName = string.Empty;

        public string id = string.Empty;
    } 
}
