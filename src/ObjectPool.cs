using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps ready copies of effect templates, grouped by type; a request reuses the first inactive
/// copy of that template and makes another only when the template allows AutoResize.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    [Serializable]
    public class PoolType
    {
        public List<TemplateClass> templates;
    }

    public static ObjectPool current;
    public List<PoolType> types;

    List<List<List<GameObject>>> pooled = new List<List<List<GameObject>>>();

    void Awake()
    {
        current = this;
        foreach (PoolType type in types)
        {
            var typeCopies = new List<List<GameObject>>();
            foreach (TemplateClass template in type.templates)
            {
                var copies = new List<GameObject>();
                for (int i = 0; i < template.PoolSize; i++)
                {
                    copies.Add(MakeCopy(template));
                }
                typeCopies.Add(copies);
            }
            pooled.Add(typeCopies);
        }
    }

    GameObject MakeCopy(TemplateClass template)
    {
        GameObject copy = Instantiate(template.Template);
        copy.SetActive(false);
        copy.transform.SetParent(transform, false);
        return copy;
    }

    /// <summary>
    /// Places and activates a copy of template num of the given type; null when every copy is in
    /// use and the template may not grow.
    /// </summary>
    public GameObject GetPooledObject(int type, int num, Vector3 position, Vector3 euler)
    {
        List<GameObject> copies = pooled[type][num];
        GameObject found = copies.Find(c => !c.activeInHierarchy);
        if (found == null)
        {
            if (!types[type].templates[num].AutoResize)
            {
                return null;
            }
            found = MakeCopy(types[type].templates[num]);
            copies.Add(found);
        }
        found.transform.position = position;
        found.transform.eulerAngles = euler;
        found.SetActive(true);
        return found;
    }
}
