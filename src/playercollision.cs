using System;
using UnityEngine;

/// <summary>
/// Spawns a hit particle effect where this fighter touches the enemy's "enemychest" collider.
/// </summary>
[Serializable]
public class playercollision : MonoBehaviour
{
   public ParticleEmitter plyhit;
   public ParticleEmitter plyhit2;

    public virtual void Start ()
    {
		plyhit.active = false;   
	}

    public virtual void Update ()
    {
    }

    public virtual void OnCollisionEnter (Collision col)
    {
        // The first contact point is taken for every collision, before the tag is checked.
        var contact = col.contacts[0];
        if (col.gameObject.tag == "enemychest")
        {
            Debug.Log("detect enemy kick and punch");
            // A new emitter copy is created on each hit and never destroyed here.
            // Start turned plyhit off and a copy starts off too, so the copy is turned on.
            ((ParticleEmitter)Instantiate(plyhit, contact.point, Quaternion.identity)).active = true;
        }
    }
}
