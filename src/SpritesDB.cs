/*
 * Holds the sprite array, which GetSprite indexes directly; SetFav only saves the index under
 * FavSprite, and PlayerController reads it from there.
 */
using UnityEngine;

public class SpritesDB : ScriptableObject
{
    [SerializeField]
    private Sprite[] sprites;

    public Sprite[] GetSprites()
    {
        return sprites;
    }

    public Sprite GetSprite(int index)
    {
        return sprites[index];
    }

    public void SetFav(int index)
    {
        PlayerPrefs.SetInt("FavSprite", index);
    }
}
