public class MyDFGui : UnityEngine.MonoBehaviour
{
    public int MeineVariable;

    public void meineMetode()
    {
        UnityEngine.Debug.Log("hallo");
    }
}
