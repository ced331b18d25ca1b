/*
 * Shows store state in the scene: Awake publishes the newest instance as msh, the coin labels copy
 * the store's total, and lock objects follow the saved unlock counts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RGSK
{
    public class Menus_Script_Handler_Stunt : MonoBehaviour
    {
        public Text[] coinsTexts;
        public GameObject[] levelLocks;
        public GameObject[] episodeLocks;

        public static Menus_Script_Handler_Stunt msh;

        private void Awake()
        {
            msh = this;
        }

        public void updateAllCoins()
        {
            foreach (Text coinsText in coinsTexts)
            {
                coinsText.text = mystore_MM.myStore_Instance.getTotalCoins().ToString();
            }
        }

        public void levelCheck()
        {
            showLocks(levelLocks, PlayerPrefs.GetInt("unlockLevel"));
        }

        public void Unlockallepisodes()
        {
            showLocks(episodeLocks, PlayerPrefs.GetInt("UnlockEpisodes"));
        }

        /// <summary>
        /// Lock i stays active while i &gt;= unlocked: with 12 locks and 3 unlocked, locks 0 to 2
        /// hide and 3 to 11 show; with 0 unlocked, all of them show.
        /// </summary>
        void showLocks(GameObject[] locks, int unlocked)
        {
            for (int i = 0; i < locks.Length; i++)
            {
                locks[i].SetActive(i >= unlocked);
            }
        }
    }
}
