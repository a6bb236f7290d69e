/*
 * Builds one clickable tile under this object for each sprite in the database at start. Clicking a
 * tile stores that sprite as the favourite, then refreshes the points display and the player's
 * sprites. No tiles are built if either the prefab or the database is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteSelector : MonoBehaviour
{
    [SerializeField]
    private SpritesDB spritesDB;

    [SerializeField]
    private GameObject unlockablePrefab;

    [SerializeField]
    private PlayerController player;

    [SerializeField]
    private StatsInitializer statsInitializer;

    void Start()
    {
        if(unlockablePrefab != null && spritesDB != null)
        {
            for(int i = 0; i < spritesDB.GetSprites().Length; i++)
            {
                // Instantiate the object:
                GameObject newUnlockable = Instantiate(unlockablePrefab, transform);
                newUnlockable.name = i.ToString();

                // Make its button functional:
                Button unlockableButton = newUnlockable.GetComponent<Button>();
                // The tile's name is parsed when it is clicked, so the index stored in the name
                // decides which sprite becomes the favourite.
                unlockableButton.onClick.AddListener(() => { SetFavSprite(int.Parse(newUnlockable.name)); });

                // Add its sprite:
                Image newImage = newUnlockable.GetComponent<Image>();
                newImage.sprite = spritesDB.GetSprite(i);
            }
        }
    }

    private void SetFavSprite(int num)
    {
        spritesDB.SetFav(num);

        statsInitializer.RefreshPoints();
        player.RefreshSprites();
    }
}
