// Stand-in for the Uni2D sprite add-on: a sprite whose animation can be played, so the stand-in
// can report that its clip started. Nothing is drawn.
using System;
using UnityEngine;

public class Uni2DSprite : MonoBehaviour
{
    public Uni2DSpriteAnimation spriteAnimation = new Uni2DSpriteAnimation();
}

[Serializable]
public class Uni2DSpriteAnimation
{
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
    }

    public override string ToString()
    {
        return isPlaying ? "playing" : "stopped";
    }
}
