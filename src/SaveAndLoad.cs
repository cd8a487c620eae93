/*
 * On Start, saves level 1 as unlocked through SaveMe.
 */
using UnityEngine;

public class SaveAndLoad : MonoBehaviour
{
    void Start()
    {
        SaveMe.SaveBool("Level1Aktiv", true);
    }
}
