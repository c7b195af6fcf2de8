using System.Collections.Generic;
using UnityEngine;

public static class ExtensionMethods
{
    /// <summary>
    /// Reset transform to local position 0, 0, 0, identity rotation and a scale of 1, 1, 1
    /// </summary>
    public static void ResetTransform(this Transform tr)
    {

        // These are local values, so the object ends up at its parent's origin.
        tr.localPosition = Vector3.zero;
        tr.localRotation = Quaternion.identity;
        tr.localScale = new Vector3(1f, 1f, 1f);
    }
    /// <summary>
    /// Finds the item of interest in the list of objects that are children of the game object
    /// </summary>
    /// <typeparam name="TFind">The item to find from the children - type assumes a component</typeparam>
    /// <typeparam name="TOut">The type to return</typeparam>
    /// <param name="go">This is the game object whose children are searched</param>
    /// <param name="listToAdd">This is the list to add the outputed items eg. A list of menus, the list being modified</param>
    /// <returns>The first found item when no list is given, otherwise null</returns>
    public static TOut GetAllItems<TFind, TOut>(this GameObject go, List<TOut> listToAdd = null) where TFind : Component where TOut : Component
    {
        TFind findItem = null;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            findItem = go.transform.GetChild(i).GetComponent<TFind>();
            if (findItem != null)
            {
                if (listToAdd != null)
                {
                    // Only direct children are searched, not deeper descendants and not go itself.
                    // A list given means every match is appended in child order.
                    listToAdd.Add(findItem.GetComponent<TOut>());
                }
                else
                {
                    // Without a list, the first matching child in hierarchy order is the one
                    // returned.
                    return findItem.GetComponent<TOut>();
                }

            }
        }
        // Reached when a list is given or when no child has TFind.
        return null;
    }
}
