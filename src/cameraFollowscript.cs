/*
 * Keeps a camera framing two fighters. Start finds both fighters and three markers by tag and
 * snaps each fighter's x to its start marker. Each frame Update moves the middle marker to the
 * fighters' midpoint and pulls the camera back as they separate.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraFollowscript : MonoBehaviour
{
    public Camera cam;
    public Transform enemyCH;
    public Transform playerCH;
    public float enemyDistance;
    public Transform middle;
    public float half;
    public Transform playerpos;
    public Transform enemypos;
    public float campos;
    public float zdir;

    public virtual void Start ()
    {
        campos = 4;
        zdir = -12;
        enemyCH = GameObject.FindWithTag("enemy").transform;
        playerCH = GameObject.FindWithTag("player").transform;
        middle = GameObject.FindWithTag("middle").transform;
        playerpos = GameObject.FindWithTag("playerposition").transform;
        enemypos = GameObject.FindWithTag("enemyposition").transform;
        var playerposition = playerCH.position;
        playerposition.x = playerpos.position.x;
        playerCH.position = playerposition;
        var enemyposition = enemyCH.position;
        enemyposition.x = enemypos.position.x;
        enemyCH.position = enemyposition;
    }

    public virtual void Update ()
    {
        enemyDistance = enemyCH.position.x - playerCH.position.x;
        half = enemyDistance / 2;
        var middleposition = middle.transform.position;
        middleposition.x = playerCH.position.x + half;
        middle.transform.position = middleposition;
        // This moves the camera component on this object, not the one in the cam field.
        var camposition = this.camera.transform.position;
        // Camera z is -(4 + distance), but never nearer than -12. A distance of 5 gives -9, which
        // is clamped to -12, while 10 gives -14, so zooming out starts once the gap exceeds 8.
        camposition.z = -(campos + enemyDistance);
        this.camera.transform.position = camposition;
        if (this.camera.transform.position.z > zdir)
        {
            var clampedposition = this.camera.transform.position;
            clampedposition.z = zdir;
            this.camera.transform.position = clampedposition;
        }
    }
}
