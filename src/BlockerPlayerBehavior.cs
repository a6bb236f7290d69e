/*
 * Shows or hides a lock overlay for a player skin and lets the player buy that skin for 50 saved
 * points. Unlocked skins are kept in PlayerPrefs as one string of joined object names, defaulting
 * to "0".
 */
using UnityEngine;

public class BlockerPlayerBehavior : MonoBehaviour
{
    [SerializeField]
    private GameObject blocker;

    void Start()
    {
        RefreshBlocker();
    }

    private void RefreshBlocker()
    {
        string openPlayerSkins = PlayerPrefs.GetString("OpenPlayerSkins", "0");

        // This is a substring test: a saved string "031" matches objects named "0", "3", "1", "03"
        // and "31".
        if(openPlayerSkins.Contains(this.gameObject.name))
        {
            blocker.SetActive(false);
        }
    }

    public void UnlockSprite()
    {
        string openPlayerSkins = PlayerPrefs.GetString("OpenPlayerSkins", "0");

        // If character is already unlocked, exit the method.
        if(openPlayerSkins.Contains(this.gameObject.name))
        {
            return;
        }

        int currentPoints = PlayerPrefs.GetInt("Points", 0);

        // The skin costs 50 points; for example, 70 points leaves 20 after unlocking.
        if(currentPoints >= 50)
        {
            currentPoints -= 50;
            PlayerPrefs.SetInt("Points", currentPoints);

            PlayerPrefs.SetString("OpenPlayerSkins", openPlayerSkins + this.gameObject.name);
            blocker.SetActive(false);
        }
    }
}
