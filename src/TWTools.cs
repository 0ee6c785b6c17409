/*
 * Static helpers for game objects. They switch objects on and off, and create or instantiate
 * children that take the parent's layer and reset their local transform. They also destroy objects
 * in the way the current mode allows.
 */
using UnityEngine;

/// <summary>
/// Helper functions for activating, parenting and destroying game objects.
/// </summary>

static public class TWTools 
{ 
    static public void SetActiveSelf (GameObject go, bool state) { go.SetActive(state); }
	
    /// <summary>
    /// Turns the object on, then checks its direct children. If any child is already active it
    /// stops. Otherwise it recurses into every child, so a subtree where each level is all inactive
    /// gets switched on throughout.
    /// </summary>
    static void Activate (Transform t) 
    { 
        SetActiveSelf(t.gameObject, true);

        for (int i = 0, imax = t.GetChildCount(); i < imax; ++i)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf) return;
        }
		
        for (int i = 0, imax = t.GetChildCount(); i < imax; ++i)
        {
            Transform child = t.GetChild(i);
            Activate(child);
        }
    }
	
    /// <summary>
    /// Only the root is switched off, and children keep their own activeSelf values.
    /// </summary>
    static void Deactivate (Transform t) { SetActiveSelf(t.gameObject, false);} 

    static public void SetActive (GameObject go, bool state)
    {
        if (state) { Activate(go.transform);} 
        else { Deactivate(go.transform); }
    }

    /// <summary>
    /// Add a child game object to the parent.
    /// </summary>

    static public GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();

        if (parent != null)
        {
            Transform t = go.transform;
            // Parenting comes before the resets, so the child ends up at the parent's origin with
            // no rotation and unit scale.
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// Instantiate an object and add it to the specified parent.
    /// </summary>

    static public GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = GameObject.Instantiate(prefab);

        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// Destroy the specified object, immediately if in edit mode.
    /// </summary>

    static public void Destroy(UnityEngine.Object obj)
    {
        if (obj != null)
        {
            // Destroy is deferred to the end of the frame and cannot be used outside play mode, so
            // edit mode falls back to DestroyImmediate.
            if (Application.isPlaying == true)
            {
                UnityEngine.Object.Destroy(obj);
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(obj);
            }
        }
    }

    /// <summary>
    /// Destroy the specified object immediately.
    /// </summary>

    static public void DestroyImmediate(UnityEngine.Object obj)
    {
        if (obj != null)
        {
            // Inside the editor, even while playing, removal is immediate. A built player falls
            // back to deferred Destroy.
            if (Application.isEditor == true)
            {
                UnityEngine.Object.DestroyImmediate(obj);
            }
            else
            {
                UnityEngine.Object.Destroy(obj);
            }
        }
    }
   
   
   
} 
