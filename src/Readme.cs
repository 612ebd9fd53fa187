/*
 * Asset data for a readme: an icon, a title, and linked text sections.
 */
using UnityEngine;

public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;

    [System.Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }

    public Section[] sections;

    public bool loadedLayout;
}
