/*
 * Spawned as the player's sword attack, it counts down two timers each frame and keeps the
 * player's attack animation value set while the short one lasts. A normal sword restores the
 * player's movement and attacking after about 0.15 seconds and destroys itself; a special one
 * lasts about 0.3 seconds.
 */
using UnityEngine;


public partial class espada : MonoBehaviour
{
    float timer;
    float especialtimer;
    public bool especial;
   
     public espada()
    {
        timer = 0.15f;
        especialtimer = 0.3f;
    }
    void Start()
    {
     
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer >= 0)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetInteger("dirataque", 5);
        }
        if (!especial && timer <= 0)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<player>().sePuedeMover = true;
            GameObject.FindGameObjectWithTag("Player").GetComponent<player>().PuedeAtacar = true;
            Destroy(this.gameObject);
        }
        especialtimer -= Time.deltaTime;
        // Special swords reach this point only, and restore only attacking because the player
        // already re-enabled movement when launching one.
        if(especialtimer <= 0)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<player>().PuedeAtacar = true;
            Destroy(this.gameObject);
        }
    }
}
