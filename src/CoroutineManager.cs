/*
 * Lets code without its own MonoBehaviour run coroutines, by starting them on a hidden host object
 * that is created the first time it is needed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public sealed class CoroutineManager : MonoBehaviour {
    private static CoroutineManager instance;

    private static CoroutineManager Instance {
        get {
            // Jesli nie istnieje to tworzymy
            if (instance == null) {
                instance = new GameObject("Coroutine", typeof(CoroutineManager)).GetComponent<CoroutineManager>();
                instance.gameObject.hideFlags = HideFlags.HideInHierarchy;
            }
            return instance;
        }
    }

    public static Coroutine Start(IEnumerator action) {
        return Instance.StartCoroutine(action);
    }

    public static void Stop(Coroutine coroutine) {
        Instance.StopCoroutine(coroutine);
    }

    /// <summary>
    /// Runs action once after delay seconds of scaled time; no Coroutine handle is returned, so
    /// this call cannot be stopped on its own.
    /// </summary>
    public static void Start(UnityAction action, float delay) {
        Instance.StartCoroutine(Instance.DelayedInvocation(action, delay));
    }

    IEnumerator DelayedInvocation(UnityAction action, float delay) {
        yield return new WaitForSeconds(delay);
        action();
    }
}
