/*
 * Shows the sprite at the saved FavSprite index (0 when none is saved) on this object's
 * SpriteRenderer, both at Start and whenever RefreshSprites is called.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private SpritesDB spritesDB;

    void Start()
    {
        RefreshSprites();
    }

    public void RefreshSprites()
    {
        GetComponent<SpriteRenderer>().sprite = spritesDB.GetSprite(PlayerPrefs.GetInt("FavSprite", 0));
    }
}
