/*
 * Each frame places the probe at the main camera's position mirrored across y = 0 and re-renders
 * it. Needs a ReflectionProbe on this object.
 */
using UnityEngine;

public class RFX4_RealtimeReflection : MonoBehaviour
{
    ReflectionProbe probe;
    Transform camT;

    void Awake()
    {
        probe = GetComponent<ReflectionProbe>();
        camT = Camera.main.transform;
    }

    void Update()
    {
        var camPos = camT.position;
        transform.position = new Vector3(camPos.x, camPos.y * -1, camPos.z);
        probe.RenderProbe();
    }
}
