// The game's scenes, built in code since no scene file is written: Loading (the first), Main and Icons.
// UI references are wired by field name: each field gets a child object of that name carrying the
// component it asks for; canvas groups and animators go on the owner itself.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    /// <summary>
    /// Each builder runs inside Host.LoadScene, which counts as building, so Awake on the new
    /// behaviours waits until the builder returns and then runs over every root.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("Loading", BuildLoading);
        Host.RegisterScene("Main", BuildMain);
        Host.RegisterScene("Icons", BuildIcons);
    }

    /// <summary>
    /// A root object with a canvas, scaler and raycaster, sized 1080 by 1920; callers put the UI
    /// under it.
    /// </summary>
    static GameObject Canvas(string name)
    {
        var canvas = new GameObject(name, typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler), typeof(GraphicRaycaster));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
        return canvas;
    }

    /// <summary>
    /// Passing false to SetParent keeps the child's local values as made instead of adjusting them
    /// to keep its world position.
    /// </summary>
    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    static void BuildLoading()
    {
        // The Loading component is wired like the panels, so each of its fields gets a child of
        // the Loading object.
        Wire(Child<Loading>(Canvas("Canvas"), "Loading"));
    }

    static void BuildMain()
    {
        // Every part is a child of the Car object, and each part that needs it gets a back
        // reference to the car.
        var car = new GameObject("Car").AddComponent<Car>();
        car.CarCamera = Part<CarCamera>(car, "CarCamera", typeof(Camera));
        car.CarCamera.Car = car;
        car.CarMesh = Part<CarMesh>(car, "CarMesh", typeof(BoxCollider), typeof(Rigidbody));
        car.CarMesh.Car = car;
        // The box is 2 by 1 by 4 units with its centre half a unit up, so in local space it
        // reaches from y 0 to y 1 and from z -2 to z 2.
        var body = car.CarMesh.GetComponent<BoxCollider>();
        body.center = new Vector3(0, 0.5f, 0);
        body.size = new Vector3(2, 1, 4);
        // Every object already has a Transform, so Part returns the new child's own Transform here
        // and adds none.
        car.LevelCorrection = Part<Transform>(car, "LevelCorrection");
        car.Background = Part<SpriteRenderer>(car, "Background");
        car.Particles = Part<ParticleSystem>(car, "Particles");

        new GameObject("Road").AddComponent<Road>();
        new GameObject("AudioManager").AddComponent<AudioManager>();

        var canvas = Canvas("Canvas");
        canvas.AddComponent<CanvasUI>();
        foreach (var type in new[] { typeof(PanelBackground), typeof(PanelMenu), typeof(PanelWorld), typeof(PanelLevels), typeof(PanelCars),
            typeof(PanelCar), typeof(PanelStore), typeof(PanelOptions), typeof(PanelStatistics), typeof(PanelMoreGames), typeof(PanelSocial),
            typeof(PanelInterface), typeof(PanelRestart), typeof(PanelNoAds) })
        {
            var panel = new GameObject(type.Name, typeof(RectTransform));
            panel.transform.SetParent(canvas.transform, false);
            var component = panel.AddComponent(type);
            // ShowOnStartup is a non-public field declared on Panel, so reflection goes through
            // typeof(Panel); only the menu and background panels start shown. If Panel had no such
            // field, GetField would give null and the build would throw.
            typeof(Panel).GetField("ShowOnStartup", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(component, type == typeof(PanelMenu) || type == typeof(PanelBackground));
            Wire(component);
            // By now Wire has filled References and created FpsText's object, so the FPS counter
            // goes on that object.
            if (component is PanelInterface hud) hud.References.FpsText.gameObject.AddComponent<FPSCounter>();
        }
    }

    /// <summary>
    /// The extra types are added when the object is made; if T is one of them, GetComponent finds
    /// it and no second one is added.
    /// </summary>
    static T Part<T>(Car car, string name, params Type[] extra) where T : Component
    {
        var go = new GameObject(name, extra);
        go.transform.SetParent(car.transform, false);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static void BuildIcons()
    {
        var creator = new GameObject("IconCreator");
        var content = new GameObject("Content");
        content.transform.SetParent(creator.transform, false);
        foreach (var name in new[] { "CarCityCar", "CarTaxi", "CarJeep" }) new GameObject(name).transform.SetParent(content.transform, false);
        // The flag is set after AddComponent but still before any Awake of IconCreator runs, since
        // Awake is held back while a scene builder runs.
        creator.AddComponent<IconCreator>().AutoDirectoryOpen = false;
    }

    // Wiring by field name ---------------------------------------------------------------------------

    static readonly Dictionary<string, string> Groups = new Dictionary<string, string>
    {
        { "Info", "InfoGroup" }, { "Progress", "InfoGroup" },
        { "UnlockText", "UnlockGroup" }, { "UnlockAdsText", "UnlockGroup" }, { "UnlockLevelText", "UnlockGroup" },
    };

    /// <summary>
    /// The top-level call starts an empty list of made children; the regrouping at the end of Wire
    /// runs only when the target is this Component.
    /// </summary>
    static void Wire(Component owner) => Wire(owner, owner.gameObject, new List<Transform>());

    /// <summary>
    /// Only public instance fields declared on the target's own type are wired, not inherited ones.
    /// owner is the object that receives the children, and made collects those children for
    /// regrouping.
    /// </summary>
    static void Wire(object target, GameObject owner, List<Transform> made)
    {
        foreach (var f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            var t = f.FieldType;
            // A serializable plain class (not string, generic or a Unity object) is created fresh,
            // and its fields are wired onto the same owner and list, so its children sit beside
            // the owner's own.
            if (t.IsClass && t != typeof(string) && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(t))
            {
                var items = Activator.CreateInstance(t);
                f.SetValue(target, items);
                Wire(items, owner, made);
            }
            else if (t == typeof(CanvasGroup) || t == typeof(Animator))
                f.SetValue(target, owner.GetComponent(t) ?? owner.AddComponent(t));
            else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                // Every other GameObject or Component field gets a new child named exactly as the
                // field.
                var child = new GameObject(f.Name, typeof(RectTransform));
                child.transform.SetParent(owner.transform, false);
                made.Add(child.transform);
                // For a GameObject field, a type in the game's assembly with the field's name is
                // added as a script if one exists; otherwise the bare child is used.
                var script = t == typeof(GameObject) ? typeof(Car).Assembly.GetType(f.Name) : t;
                // GetComponent comes first because the child already has a RectTransform, which a
                // RectTransform field then reuses.
                Component c = script == null ? null : child.GetComponent(script) ?? child.AddComponent(script);
                if (c is WorldItem || c is CarItem) child.AddComponent<Button>();
                // Scripts from the game's assembly get their own fields wired in turn, with a
                // fresh list, so their children are grouped within their own object.
                if (c != null && script.Assembly == typeof(Car).Assembly) Wire(c, child, new List<Transform>());
                f.SetValue(target, t == typeof(GameObject) ? (object)child : c);
            }
        }
        // Each made child moves under the made sibling whose name is the longest prefix of its
        // own, skipping siblings that carry a Graphic or Selectable; with plain children "Unlock"
        // and "UnlockBtn", "UnlockBtn" goes under "Unlock".
        if (target is Component)
            foreach (var t in made)
            {
                Transform parent = null;
                foreach (var p in made)
                    if (p != t && t.name.StartsWith(p.name) && (parent == null || p.name.Length > parent.name.Length)
                        && p.GetComponent<Graphic>() == null && p.GetComponent<Selectable>() == null) parent = p;
                // The Groups table overrides the prefix rule: "Progress" goes under "InfoGroup"
                // even if a prefix matched, and if no child named "InfoGroup" was made, Find gives
                // null and it stays under the owner.
                if (Groups.TryGetValue(t.name, out var group)) parent = made.Find(p => p.name == group);
                if (parent != null) t.SetParent(parent, false);
            }
    }
}
