/*
 * Every tenth frame, turns this object about y only to face directly away from c, and stops
 * updating once c is over 150 units ahead on x.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BBScript : MonoBehaviour
{

    public GameObject c;
    /// <summary>
    /// Starting at -1 makes the first turn land on the eleventh frame.
    /// </summary>
    private int tick = -1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        tick++;
        if (tick < 10) { return; }
        transform.LookAt(c.transform.position, c.transform.rotation * Vector3.up);
        Vector3 v = transform.localEulerAngles;
        v.x = 0;
        v.y += 180f;
        transform.localEulerAngles = v;
        if (c.transform.position.x > transform.position.x + 150)
        {
            // Disabling stops Update, so the last rotation stays.
            this.enabled = false;
        }
        tick = 0;

    }
}
