// Stand-in for LeanTween: tweens that move, rotate, scale and fade objects over the frames. One
// per-frame action (Engine.frameActions) advances every running tween, in the order they were made.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static readonly Action update = Update;

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Push(gameObject, to, time, () => gameObject.transform.position, v => gameObject.transform.position = v);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Push(gameObject, to, time, () => gameObject.transform.localPosition, v => gameObject.transform.localPosition = v);
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        return Push(gameObject, new Vector3(to, 0f, 0f), time,
            () => new Vector3(gameObject.transform.localPosition.y, 0f, 0f),
            v =>
            {
                Vector3 p = gameObject.transform.localPosition;
                gameObject.transform.localPosition = new Vector3(p.x, v.x, p.z);
            });
    }

    /// <summary>Turns the local Euler angles to the target, each axis the short way round.</summary>
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        LTDescr tween = Push(gameObject, to, time, () => gameObject.transform.localEulerAngles, v => gameObject.transform.localEulerAngles = v);
        if (tween != null)
            tween.endFrom = (from, target) => new Vector3(
                from.x + Mathf.DeltaAngle(from.x, target.x),
                from.y + Mathf.DeltaAngle(from.y, target.y),
                from.z + Mathf.DeltaAngle(from.z, target.z));
        return tween;
    }

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time)
    {
        return Push(rectTrans.gameObject, to, time, () => rectTrans.localScale, v => rectTrans.localScale = v);
    }

    /// <summary>Fades the material colour of the object's renderers and the colour of its UI graphics, children included.</summary>
    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        return Push(gameObject, new Vector3(to, 0f, 0f), time,
            () =>
            {
                foreach (Transform t in gameObject.GetComponentsInChildren<Transform>(true))
                {
                    Renderer renderer = t.GetComponent<Renderer>();
                    if (renderer != null) return new Vector3(renderer.material.color.a, 0f, 0f);
                    Graphic graphic = t.GetComponent<Graphic>();
                    if (graphic != null) return new Vector3(graphic.color.a, 0f, 0f);
                }
                return new Vector3(1f, 0f, 0f);
            },
            v =>
            {
                foreach (Renderer renderer in gameObject.GetComponentsInChildren<Renderer>(true))
                {
                    Material material = renderer.material;
                    Color c = material.color;
                    material.color = new Color(c.r, c.g, c.b, v.x);
                }
                foreach (Graphic graphic in gameObject.GetComponentsInChildren<Graphic>(true))
                {
                    Color c = graphic.color;
                    graphic.color = new Color(c.r, c.g, c.b, v.x);
                }
            });
    }

    /// <summary>Fades the colour of the Text on the object and its children.</summary>
    public static LTDescr textAlpha(RectTransform rectTransform, float to, float time)
    {
        return Push(rectTransform.gameObject, new Vector3(to, 0f, 0f), time,
            () =>
            {
                Text text = rectTransform.GetComponentInChildren<Text>(true);
                return new Vector3(text != null ? text.color.a : 1f, 0f, 0f);
            },
            v =>
            {
                foreach (Text text in rectTransform.GetComponentsInChildren<Text>(true))
                {
                    Color c = text.color;
                    text.color = new Color(c.r, c.g, c.b, v.x);
                }
            });
    }

    /// <summary>Stops every tween where it is. callComplete would call the tweens' completion callbacks; none are set here.</summary>
    public static void cancelAll(bool callComplete)
    {
        tweens.Clear();
        Engine.frameActions.Remove(update);
    }

    /// <summary>A tween on a missing object is not made: null comes back, as LeanTween does.</summary>
    static LTDescr Push(GameObject gameObject, Vector3 to, float time, Func<Vector3> read, Action<Vector3> write)
    {
        if (gameObject == null) return null;
        if (!Engine.frameActions.Contains(update))
        {
            tweens.Clear();
            Engine.frameActions.Add(update);
        }
        var tween = new LTDescr { gameObject = gameObject, to = to, time = time, read = read, write = write };
        tweens.Add(tween);
        return tween;
    }

    static void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (!tweens.Contains(tween)) continue;
            if (tween.gameObject == null) { tweens.Remove(tween); continue; }
            bool done = true;
            Engine.Guard("LeanTween", () => done = tween.Step(Time.deltaTime));
            if (done) tweens.Remove(tween);
        }
        if (tweens.Count == 0) Engine.frameActions.Remove(update);
    }
}
