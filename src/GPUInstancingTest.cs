/*
 * At Start it spawns `instances` copies of prefab scattered in a sphere of `radius`. Each copy
 * gets a random _Color through one reused MaterialPropertyBlock instead of through its material.
 */
using UnityEngine;

public class GPUInstancingTest : MonoBehaviour
{
    public Transform prefab;
    public int instances = 5000;
    public float radius = 50f;
    void Start()
    {
        MaterialPropertyBlock props = new MaterialPropertyBlock();
        for (int i = 0; i < instances; i++)
        {
            Transform t = Instantiate(prefab);
            // The position is set before parenting, and SetParent keeps the world position, so the
            // sphere is centred on the world origin rather than on this object.
            t.localPosition = Random.insideUnitSphere * radius;
            t.SetParent(transform);
            props.SetColor("_Color", new Color(Random.value, Random.value, Random.value));
            MeshRenderer r = t.GetComponent<MeshRenderer>();
            if (r)
                r.SetPropertyBlock(props);
            else
            {
                // When the root has no MeshRenderer, only its direct children are tinted.
                for (int j = 0; j < t.childCount; j++)
                {
                    r = t.GetChild(j).GetComponent<MeshRenderer>();
                    if (r)
                        r.SetPropertyBlock(props);
                }
            }
        }
    }
}
