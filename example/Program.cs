// Plays the engine's part: builds the scene as the editor would, then a frame of 0.05 s for each
// argument, holding the keys that it names (W+Space, - for none), and prints a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Example
{
    public static player Scene()
    {
        Engine.Clear();
        GameObject prefab = new GameObject();
        prefab.AddComponent<espada>();
        prefab.AddComponent<Rigidbody2D>();
        GameObject jugador = new GameObject { tag = "Player" };
        jugador.AddComponent<Animator>();
        player p = jugador.AddComponent<player>();
        p.saludMaxima = 3;
        p.hearts = Enumerable.Range(0, 5).Select(i => new GameObject()).ToArray();
        p.espada = prefab;
        Engine.scene.Add(jugador);
        return p;
    }

    public static IEnumerable<Rigidbody2D> Swords() =>
        Engine.scene.Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null);

    static void Main(string[] args)
    {
        player p = Scene();
        Animator a = p.GetComponent<Animator>();
        foreach (string arg in args)
        {
            Engine.Frame(0.05f, arg == "-" ? new KeyCode[0] : arg.Split('+').Select(Enum.Parse<KeyCode>).ToArray());
            Console.WriteLine($"pos {p.transform.position.x:0.00},{p.transform.position.y:0.00} dir {a.GetInteger("dir")}"
                + $" speed {a.speed} dirataque {a.GetInteger("dirataque")} salud {p.saludActual}"
                + $" hearts {p.hearts.Count(h => h.activeSelf)} mover {p.sePuedeMover} atacar {p.PuedeAtacar}"
                + string.Concat(Swords().Select(r => $" espada {r.transform.rotation.z} {r.force.x},{r.force.y}")));
        }
    }
}
