/*
 * Swaps the mesh's shared material main texture through frames on a repeating timer, looping back
 * to the first frame after the last.
 */
using UnityEngine;

public class AnimatedTexture : MonoBehaviour
{
    // animation speed
    public float fps = 30.0f;
    public Texture2D[] frames; // animation frames

    int frameIndex;
    MeshRenderer rendererMy; // cached renderer

    void Start()
    {
        rendererMy = GetComponent<MeshRenderer>();

        NextFrame();
        InvokeRepeating("NextFrame", 1 / fps, 1 / fps);
    }

    void NextFrame()
    {
        // Writing to sharedMaterial changes every renderer that uses this material.
        rendererMy.sharedMaterial.SetTexture("_MainTex", frames[frameIndex]);
        frameIndex = (frameIndex + 1) % frames.Length;
    }
}
