/*
 * Drives the player: WASD movement with a direction animation, Space to launch a sword, and P and
 * E to lower and raise health. Hearts show the current health each frame. Attacking clears
 * sePuedeMover and PuedeAtacar, and the spawned espada sets them back once its timer runs out.
 */
using UnityEngine;

public partial class player : MonoBehaviour
{
    Animator animacion;
    public float velocidad;
    public int saludActual;
    public int saludMaxima;
    public bool sePuedeMover;
    public bool PuedeAtacar;
    public GameObject[] hearts;
    public GameObject espada;
    /// <summary>
    /// Force pushing the sword: 500 at full health, 250 otherwise.
    /// </summary>
    float poder;
    public player()
    {
        velocidad = 1f;
    }

    void Start()
    {
        animacion = GetComponent<Animator>();
        saludActual = saludMaxima;
        sePuedeMover = true;
        PuedeAtacar = true;
    }

    void Update()
    {
        movimiento();
        if (Input.GetKeyDown(KeyCode.Space))
        {
            ataque();
        }

        // Health never goes below 0 here, and E raises it only up to 5, whatever saludMaxima is.
        if (Input.GetKeyDown(KeyCode.P) && saludActual != 0)
        {
            saludActual -= 1;
        }
        if (Input.GetKeyDown(KeyCode.E) && saludActual < 5)
        {
            saludActual += 1;
        }
        actualizaSalud();
    }

    void actualizaSalud()
    {
        // Hides every heart, then shows the first saludActual of them; with 3 health, hearts[0] to
        // hearts[2] are shown. hearts needs at least saludActual entries.
        for (int i = 0; i <= hearts.Length-1; i++)
        {
            hearts[i].gameObject.SetActive(false);
        }
        for (int i = 0; i <= saludActual-1; i++)
        {
            hearts[i].gameObject.SetActive(true);
        }
    }
    void movimiento()
    {
        // Movement is locked while a normal sword attack is active.
        if (sePuedeMover == false)
        {
            return;
        }
        //0 para arriba, 1 para abajo, 2 para derecha y 3 para izquierda
        if (Input.GetKey(KeyCode.W))
        {
            transform.Translate(0, velocidad*Time.deltaTime, 0);
            animacion.speed = 1;
            animacion.SetInteger("dir", 0);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(0, -velocidad * Time.deltaTime, 0);
            animacion.speed = 1;
            animacion.SetInteger("dir", 1);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(velocidad * Time.deltaTime, 0, 0);
            animacion.speed = 1;
            animacion.SetInteger("dir", 2);
        }
        else if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(-velocidad * Time.deltaTime, 0, 0);
            animacion.speed = 1;
            animacion.SetInteger("dir", 3);
        }
        else
        {
            // With no key held, the animation is paused in its current direction instead of
            // changing state.
            animacion.speed = 0;
        }
    }

    void ataque()
    {
        if(PuedeAtacar == false)
        {
            return;
        }
        // Both locks stay on until the spawned espada restores them.
        sePuedeMover = false;
        PuedeAtacar = false;
        GameObject ataque;
        ataque = Instantiate(espada, transform.position, transform.rotation);
        // At full health the sword is special: the player can keep walking and the sword lasts 0.3
        // seconds.
        if (saludActual == saludMaxima)
        {
            ataque.GetComponent<espada>().especial = true;
            sePuedeMover = true;
            poder = 500;
        }
        else
        {
            poder = 250;
        }
        // The sword goes in the last walking direction; its rotation is 0 for up, 180 for down,
        // -90 for right and 90 for left.
        int dir = animacion.GetInteger("dir");
        animacion.SetInteger("dirataque", dir);
        if (dir == 0)
        {
            ataque.transform.Rotate(0f, 0f, 0f, Space.Self);
            ataque.GetComponent<Rigidbody2D>().AddForce(Vector2.up * poder);
        }
        else if (dir == 1)
        {
            ataque.transform.Rotate(0f, 0f, 180f, Space.Self);
            ataque.GetComponent<Rigidbody2D>().AddForce(-Vector2.up * poder);
        }
        else if (dir == 2)
        {
            ataque.transform.Rotate(0f, 0f, -90f, Space.Self);
            ataque.GetComponent<Rigidbody2D>().AddForce(Vector2.right * poder);

        }
        else if (dir == 3)
        {
            ataque.transform.Rotate(0f, 0f, 90f, Space.Self);
            ataque.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * poder);
        }
    }
}
