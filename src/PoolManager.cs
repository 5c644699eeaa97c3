/*
 * Recycles GameObjects instead of instantiating and destroying them. Pooled objects are grouped by
 * name in lists. Create gives out a stored object of the prefab's name if there is one, and
 * otherwise instantiates and renames it to the prefab's name. Destroy deactivates an object,
 * reparents it under the hidden "Pool" object, and files it under its name for reuse. The pool
 * object is created lazily on first use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour {

    Dictionary<string, List<GameObject>> container = new Dictionary<string, List<GameObject>>();
    static PoolManager instance;

    private static void Init () {
        instance = new GameObject("Pool", new System.Type[] {typeof(PoolManager)}).GetComponent<PoolManager>();
    }

    /// <summary>
    /// Objects taken from the pool keep their last transform and stay parented under the pool
    /// object; callers must position and reparent them.
    /// </summary>
    public static GameObject Create (Object prefab) {
        if (instance == null) {
            Init();
        }
        if (instance.container.ContainsKey(prefab.name) && instance.container[prefab.name].Count > 0) {
            GameObject go = instance.container[prefab.name][0];
            instance.container[prefab.name].RemoveAt(0);
            go.SetActive(true);
            return go;
        }
        else {
            GameObject go = Instantiate(prefab) as GameObject;
            // Renaming drops Unity's "(Clone)" suffix, so Destroy files the object under the same
            // key that Create looks up.
            go.name = prefab.name;
            return go;
        }
    }

    public static void Destroy (GameObject go) {
        if (instance == null) {
            Init();
        }
        go.transform.SetParent(instance.transform);
        go.SetActive(false);
        if (!instance.container.ContainsKey(go.name)) {
            instance.container.Add(go.name, new List<GameObject>());
        }
        instance.container[go.name].Add(go);
    }

    public static void DestroyAll (Transform container) {
        // Iterates backwards because each Destroy reparents the child, shifting the indices of the
        // remaining ones.
        for (int index = container.childCount - 1; index >= 0; --index) {
            Destroy(container.GetChild(index).gameObject);
        }
    }

    public static void Destroy (GameObject go, float delay) {
        if (instance == null) {
            Init();
        }
        instance.StartCoroutine(instance.DestroyDelayed(go, delay));
    }

    IEnumerator DestroyDelayed (GameObject go, float delay) {
        float timer = 0.0f;
        string objName = go.name;
        // Because the test is <=, at least one frame passes even when delay is 0.
        while (timer <= delay) {
            timer += Time.deltaTime;
            yield return null;
        }
        if (go != null) {
            // Inside this class, Destroy resolves to the static pooling overload, so the object is
            // returned to the pool rather than destroyed.
            Destroy(go);
        }
        else {
            Debug.LogWarning("Object '" + objName + "' scheduled to pool destruction does not exist anymore.");
        }
    }

}
