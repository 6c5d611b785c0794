// Stand-in for Orthello, the 2D sprite library: OT's lookup of the sprite containers and animations that live in
// the scene, and the animating sprite. No art ships: Play runs the sprite's animation for its duration on
// Time.time; a finished sprite with destroyWhenFinished destroys its object.
using System.Linq;
using UnityEngine;

/// <summary>Orthello's main class: finds containers and animations in the scene by name.</summary>
public static class OT
{
    static T ByName<T>(string name) where T : Component =>
        Host.objects.Where(g => !g.destroyed && g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null && c.name == name);

    public static OTContainer ContainerByName(string name) => ByName<OTContainer>(name);
    public static OTAnimation AnimationByName(string name) => ByName<OTAnimation>(name);

    /// <summary>Ends Orthello: destroys every container and animation in the scene.</summary>
    public static void Destroy()
    {
        foreach (var g in Host.objects.Where(g => !g.destroyed && (g.GetComponent<OTContainer>() != null || g.GetComponent<OTAnimation>() != null)).ToList())
            Object.Destroy(g);
    }
}

/// <summary>A sprite sheet or atlas (the frames); here only its name.</summary>
public class OTContainer : MonoBehaviour { }

/// <summary>An animation over a container's frames; duration is its length in seconds.</summary>
public class OTAnimation : MonoBehaviour
{
    public float duration;
}

public class OTAnimatingSprite : MonoBehaviour
{
    public OTContainer spriteContainer;
    public OTAnimation animation;
    public Material material;
    public bool additive, flipHorizontal, flipVertical, looping, destroyWhenFinished;
    float endTime;
    bool playing;

    public bool isPlaying => playing;

    /// <summary>Stops the sprite and rewinds it.</summary>
    public void Reset() => playing = false;
    /// <summary>Takes up the container and animation that are set (no art to load here).</summary>
    public void StartUp() { }
    /// <summary>Hooks the target's animation callbacks; the effect scripts that call it define none, so nothing is hooked.</summary>
    public void InitCallBacks(Component target) { }

    public void Play()
    {
        playing = true;
        endTime = Time.time + (animation ? animation.duration : 0f);
    }

    public void Stop() => playing = false;

    public void Update()
    {
        if (!playing || looping || Time.time < endTime) return;
        playing = false;
        if (destroyWhenFinished) Object.Destroy(gameObject);
    }
}
