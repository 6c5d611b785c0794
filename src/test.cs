/*
 * Unity component that loads one effect prefab from Resources on Start and prints a message if
 * nothing was found. It then drops the reference and asks Unity and the runtime to free unused
 * memory.
 */
using System;

[Serializable]
public class test : UnityEngine.MonoBehaviour
{
    public test() : base()
    {
    }
    public virtual void Start() => this.load();
    public virtual void Update()
    {
    }
    public virtual void load()
    {
        UnityEngine.GameObject i = (UnityEngine.GameObject)(object)UnityEngine.Resources.Load("Animation Effects/Effects/Wcommon attack_Skill_37_0");
        if ((UnityEngine.Object)i == (UnityEngine.Object)null)
            UnityEngine.MonoBehaviour.print((object)"lala");
        // Clearing the local first leaves the loaded asset unreferenced, so UnloadUnusedAssets can
        // release it.
        i = null;
        UnityEngine.Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    public virtual void Main()
    {
    }
} // class test
