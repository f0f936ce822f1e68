// Stand-in for the character motor script of Unity's standard assets: only the jumping settings
// that the game's scripts read and write. It moves nothing; MovimientoJugador moves the player.
using System;
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public CharacterMotorJumping jumping = new CharacterMotorJumping();
}

[Serializable]
public class CharacterMotorJumping
{
    public bool enabled = true;
    public float baseHeight = 1f;

    public override string ToString()
    {
        return "jumping enabled " + enabled + ", baseHeight " + baseHeight;
    }
}
