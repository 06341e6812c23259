/*
 * Drives a one-creature scene from the command line: Main builds it from the arguments (the
 * creature type, two integers handed to its script, and an optional fourth argument that sets its
 * order flag), then answers each stdin line with a status report. Scene must run before Run,
 * because Run reads the static fields that Scene fills. Each Run command advances Engine.Frame in
 * fixed 0.02 s steps and returns one line with the time, bar fill, the creature's place or
 * absence, the chest's state, the camera lock and the objects added since setup.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Plays the host's part: lays out a level's scene, then runs the frames and taps typed on stdin.
/// </summary>
public static class Program
{
    public static GameObject ruong, convat;
    static Image thanhmau;
    static SpriteRenderer hinh;
    /// <summary>
    /// Snapshot of the objects Scene created; the report lists as effects every scene object not in
    /// it.
    /// </summary>
    static GameObject[] dat;

    public static void Main(string[] a)
    {
        Scene(a[0], int.Parse(a[1]), int.Parse(a[2]), a.Length > 3);
        for (string lenh; (lenh = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(lenh));
        }
    }

    public static void Scene(string loai, int lan, int time, bool tren)
    {
        // Clearing the scene and zeroing the time let Scene be called again, once per test,
        // without old objects.
        Engine.scene.Clear();
        Time.time = 0;
        new GameObject("camera").AddComponent<Camera>().gameObject.AddComponent<TouchCamera>();
        var loa = new GameObject("sound");
        loa.AddComponent<AudioSource>();
        loa.AddComponent<ControllerSound>().amthanh = Enumerable.Range(0, 16).Select(i => new AudioClip { name = "clip" + i }).ToArray();
        ruong = new GameObject("chest");
        ruong.AddComponent<SpriteRenderer>().sortingOrder = 50;
        ruong.AddComponent<Collider2D>();
        ruong.AddComponent<RuongCS>();
        thanhmau = new GameObject("bar").AddComponent<Image>();
        GameObject click = new GameObject("click"), win = new GameObject("win");
        convat = new GameObject(loai);
        // ConSoi starts one unit left of the chest, which sits at the origin, and carries its own
        // sprite; any other type gets an inactive child sprite instead.
        if (loai == "ConSoi")
        {
            convat.transform.parent = new GameObject("parent").transform;
            convat.transform.position = new Vector3(-1, 0, 0);
            hinh = convat.AddComponent<SpriteRenderer>();
            var s = convat.AddComponent<ConSoi>();
            s.posTarGet = ruong.transform;
            s.huong = new Vector3(1, 0, 0);
            s.RuongTarget = ruong;
            s.effectclick = click;
            s.effectThanhCong = win;
            s.thanhmau = thanhmau;
            s.solan = lan;
            s.timehoanthanh = time;
            s.check = tren;
        }
        else
        {
            var con = new GameObject("sprite");
            con.transform.parent = convat.transform;
            con.SetActive(false);
            hinh = con.AddComponent<SpriteRenderer>();
            var c = convat.AddComponent<ClickConVat>();
            c.ruongTarGet = ruong;
            c.effectclick = click;
            c.effectthanhcong = win;
            c.efectXuatHien = new GameObject("appear");
            c.thanhmau = thanhmau;
            c.lanclick = lan;
            c.timehanhhoanh = time;
            c.checkoder = tren;
            c.idamthanh = 3;
        }
        dat = Engine.scene.ToArray();
    }

    public static string Run(string lenh)
    {
        var p = lenh.Split(' ');
        if (p[0] == "wait")
        {
            // For example, wait 0.2 runs 10 frames, while wait 0 runs none and only reports.
            for (int i = (int)Math.Round(float.Parse(p[1]) / 0.02f); i > 0; i--)
            {
                Engine.Frame(0.02f);
            }
        }
        else if (p[0] == "tap")
        {
            Input.mousePosition = new Vector3(float.Parse(p[1]), float.Parse(p[2]), 0);
            // Any fourth token, such as ui, marks the tap as over the interface.
            EventSystem.current.pointerOverUI = p.Length > 3;
            // Once the creature has left the scene, SendMessage does nothing, but both frames
            // still run.
            convat.SendMessage("OnMouseDown");
            Engine.Frame(0.02f);
            convat.SendMessage("OnMouseUp");
            Engine.Frame(0.02f);
        }
        var t = convat.transform;
        // The chest reads broken once removed, free when its collider is enabled, and blocked
        // otherwise.
        return $"{Time.time:0.00}s bar {thanhmau.fillAmount:0.00} {convat.name} "
            + (Engine.scene.Contains(convat) ? $"at {t.position.x:0.00} {t.position.y:0.00} order {hinh.sortingOrder} scale {t.localScale.x:0.0}" : "gone")
            + " chest " + (!Engine.scene.Contains(ruong) ? "broken" : ruong.GetComponent<Collider2D>().enabled ? "free" : "blocked")
            + $" khoa {TouchCamera.instance.khoa} effects " + string.Join(" ", Engine.scene.Except(dat).Select(e => e.name));
    }
}
