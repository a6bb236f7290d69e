/*
 * Hides this object's lock overlay at start when its name equals any single character in the saved
 * opened-arrow-skins string.
 */
using UnityEngine;

public class BlockerArrowBehavior : MonoBehaviour
{
    [SerializeField]
    private GameObject blocker;

    void Start()
    {
        char[] openArrowSkins = PlayerPrefs.GetString("OpenArrowSkins", "0").ToCharArray();

        foreach(char num in openArrowSkins)
        {
            // Each character is compared on its own, so only one-character names can match.
            if(num.ToString() == this.gameObject.name)
            {
                blocker.SetActive(false);
            }
        }
    }
}
