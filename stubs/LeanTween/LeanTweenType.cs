// Stand-in for LeanTween's LeanTweenType: the ease curves a tween can follow.
public enum LeanTweenType { linear, easeOutCirc, easeOutBounce }
