/*
 * Makes a single instance on first use. Each CreateSprite call makes a new GameObject with a
 * BlgSprite, and each LoadSpriteSet call returns a new empty handle.
 */
using UnityEngine;

/// <summary>
/// Creates the sprites and loads the sprite sets they show.
/// </summary>
public class BlgSpriteManager
{
    private static BlgSpriteManager s_instance;

    public static BlgSpriteManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new BlgSpriteManager();
        }
        return s_instance;
    }

    public BlgSpriteSetHandle LoadSpriteSet(string in_setName, string in_animeName, bool loadAnimation)
    {
        return new BlgSpriteSetHandle();
    }

    public BlgSprite CreateSprite(bool reqAutoUpdate, bool isOption)
    {
        return new GameObject("BlgSprite").AddComponent<BlgSprite>();
    }
}
