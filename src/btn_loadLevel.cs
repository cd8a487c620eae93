/*
 * Level-select button. On start it reads the saved unlock flag and the star flags for its level,
 * greys out and disables itself when locked, and shows only the stars earned. Clicking loads the
 * scene with index level. The keys match the ones LevelTeleporter writes, so finishing a level
 * unlocks the next button.
 */
using UnityEngine;

public class btn_loadLevel : MonoBehaviour
{
    public int level;
    
    private bool LevelWirdAktiviert;
    
    private int S1;
    private int S2;
    private int S3;
    private int S4;

    void OnClick()
    {
        Application.LoadLevel(level);
    }

    void Start()
    {
        string KeyStar1 = "Level" + level + "Stern1";
        string KeyStar2 = "Level" + level + "Stern2";
        string KeyStar3 = "Level" + level + "Stern3";
        string KeyStar4 = "Level" + level + "Stern4";
        string KeyAktiv = "Level" + level + "Aktiv";

        S1 = 0;
        S2 = 0;
        S3 = 0;
        S4 = 0;

        LevelWirdAktiviert = SaveMe.LoadBool(KeyAktiv);

        Debug.Log(LevelWirdAktiviert);

        // Level 1 is always playable; any other level needs its Aktiv flag, which LevelTeleporter
        // saves for the following index.
        if (level != 1 && !LevelWirdAktiviert)
        {
            gameObject.collider.enabled = false;
            gameObject.GetComponent<UIButton>().enabled = false;
            gameObject.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }

        // Stars are read whether or not the button is locked.
        S1 = SaveMe.LoadInt(KeyStar1);
        S2 = SaveMe.LoadInt(KeyStar2);
        S3 = SaveMe.LoadInt(KeyStar3);
        S4 = SaveMe.LoadInt(KeyStar4);

        // The hierarchy must have the label first and stars one to four after it; any other child
        // order shows the wrong parts.
        Transform LevelLabel = gameObject.transform.GetChild(0);
        Transform Star1 = gameObject.transform.GetChild(1);
        Transform Star2 = gameObject.transform.GetChild(2);
        Transform Star3 = gameObject.transform.GetChild(3);
        Transform Star4 = gameObject.transform.GetChild(4);

        LevelLabel.GetComponent<UILabel>().text = level.ToString();

        Star1.GetComponent<UISprite>().enabled = false;
        Star2.GetComponent<UISprite>().enabled = false;
        Star3.GetComponent<UISprite>().enabled = false;
        Star4.GetComponent<UISprite>().enabled = false;

        // Only a stored 1 lights a star, and LevelTeleporter stores exactly 1 for each star
        // earned.
        if (S1 == 1)
        {
            Star1.GetComponent<UISprite>().enabled = true;
        }


        if (S2 == 1)
        {
            Star2.GetComponent<UISprite>().enabled = true;
        }

        if (S3 == 1)
        {
            Star3.GetComponent<UISprite>().enabled = true;
        }

        if (S4 == 1)
        {
            Star4.GetComponent<UISprite>().enabled = true;
        }
    }
}
