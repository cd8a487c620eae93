/*
 * Unity component with an inspector-editable integer and a method that logs a fixed greeting.
 */
using UnityEngine;

public class MyDFGui : MonoBehaviour
{
    public int MeineVariable;

    public void meineMetode()
    {
        Debug.Log("hallo");
    }
}
