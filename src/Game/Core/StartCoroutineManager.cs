using UnityEngine;

// runs the coroutines of code that is not a MonoBehaviour
public class StartCoroutineManager : MonoBehaviour
{
    public static StartCoroutineManager inst;

    void Awake()
    {
        inst = this;
    }

    public void StopCor(Coroutine routine)
    {
        StopCoroutine(routine);
    }
}
