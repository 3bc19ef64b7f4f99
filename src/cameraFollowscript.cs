using System;
using UnityEngine;

/// <summary>
/// Keeps the "middle" marker halfway between the fighters and pulls the camera back as they move
/// apart.
/// </summary>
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
        // The fighters are snapped onto the x positions of the "playerposition" and
        // "enemyposition" markers before the first Update.
        campos = 4;
        zdir = -12;
        enemyCH = GameObject.FindWithTag("enemy").transform;
        playerCH = GameObject.FindWithTag("player").transform;
        middle = GameObject.FindWithTag("middle").transform;
        playerpos = GameObject.FindWithTag("playerposition").transform;
        enemypos = GameObject.FindWithTag("enemyposition").transform;
        var _playerposition2 = playerpos.position.x;
        var _playerposition = playerCH.position;
        _playerposition.x = _playerposition2;
        playerCH.position = _playerposition;
        var _enemyposition2 = enemypos.position.x;
        var _enemyposition = enemyCH.position;
        _enemyposition.x = _enemyposition2;
        enemyCH.position = _enemyposition;
    }

    public virtual void Update ()
    {
        enemyDistance = enemyCH.position.x - playerCH.position.x;
        // Example: player at x 2 and enemy at x 8 put the middle at x 5.
        half = enemyDistance / 2;
        var _middle2 = playerCH.position.x + half;
        var _middle = middle.transform.position;
        _middle.x = _middle2;
        middle.transform.position = _middle;
        // Distance 6 gives z -10, which is above zdir -12, so the camera is clamped to -12; a
        // distance of 8 or more moves it further back.
        var _transform2 = -(campos + enemyDistance);
        var _transform = this.camera.transform.position;
        _transform.z = _transform2;
        this.camera.transform.position = _transform;
        if (this.camera.transform.position.z > zdir)
        {
            var _position2 = zdir;
            var _position1 = this.camera.transform.position;
            _position1.z = _position2;
            this.camera.transform.position = _position1;
        }
    }
}
