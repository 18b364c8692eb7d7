// Stand-in for the boxer controller script that the fight scene's object controllerJS carries
// (not among the game's files): it logs each command it gets from InputReader.
using UnityEngine;

public class BoxerController : MonoBehaviour
{
    void Move(Vector3 direction)
    {
        print("Move " + direction);
    }

    void Regular1()
    {
        print("Regular1");
    }

    void Regular2()
    {
        print("Regular2");
    }

    void Upper1()
    {
        print("Upper1");
    }

    void Upper2()
    {
        print("Upper2");
    }

    void Cover1(bool cover)
    {
        print("Cover1 " + cover);
    }
}
