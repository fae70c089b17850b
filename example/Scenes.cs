// The scene set-up: for each scene, the objects its scripts find by name or tag and the fields
// they are given in the inspector, as blank placeholders named as the code expects.
using UnityEngine;

public static partial class Scenes
{
    public static void Build(string scene)
    {
    }
}
