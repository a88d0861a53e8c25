/*
 * Tests five machine controllers by building each in a code scene with empty GameObjects as its
 * parts. Each test sets input axes through CrossPlatformInputManager, steps frames, then checks
 * the parts' local angles and positions. M<T> builds a controller and its parts, Hold sets axes
 * and steps, and Near compares within a tolerance. This file only ever sets axes and never clears
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class MachineTests : Frames
{
    /// <summary>
    /// These are the transforms of every part M makes. The dead-zone test snapshots them all.
    /// </summary>
    readonly List<Transform> made = new List<Transform>();
    BulldozerController b; ContainerLifterController l; CraneControlsController c; DiggerController d; ForkLiftController f;
    /// <summary>
    /// The two all-machine tests set these axes together.
    /// </summary>
    static readonly string[] Axes = { "Vertical", "Vertical1", "Vertical2", "Horizontal_1", "Vertical_1", "Vertical_2", "Horizontal_crane", "Vertical_crane", "Horizontal_crane1", "Vertical_crane1" };

    T M<T>(params string[] parts) where T : Component
    {
        T m = Add<T>();
        // Every public field starting with "speed" gets 30. The lifter and forklift tests
        // overwrite speed afterwards.
        foreach (var s in typeof(T).GetFields().Where(s => s.Name.StartsWith("speed"))) s.SetValue(m, 30f);
        // Each part name must match a public field of T, or GetField gives null and SetValue
        // throws.
        foreach (var p in parts) { var g = new GameObject(p); made.Add(g.transform); typeof(T).GetField(p).SetValue(m, g); }
        return m;
    }

    static void Hold(int frames, params object[] a)
    {
        // Arguments alternate between axis name and value. Convert.ToSingle accepts int or float
        // values.
        for (int i = 0; i < a.Length; i += 2) CrossPlatformInputManager.SetAxis((string)a[i], Convert.ToSingle(a[i + 1]));
        Host.Step(frames);
    }

    static void Near(float want, float got, float tol = 0.6f) => Assert.InRange(got, want - tol, want + tol);
    /// <summary>
    /// Unity reports Euler angles from 0 to 360, so a tilt of -15 degrees reads as 345.
    /// </summary>
    static float X(GameObject g) => g.transform.localEulerAngles.x;
    static float Px(GameObject g) => g.transform.localPosition.x;

    [Fact]
    public void Job12_BulldozerController()
    {
        Scene(() => b = M<BulldozerController>("boom", "bucket"));
        // After 30 frames the boom is at -15 degrees (345) and the bucket at +15, so each turns
        // 0.5 degree a frame.
        Hold(30, "Vertical1", 1, "Vertical2", -1);
        Near(345, X(b.boom), 0.01f);
        Near(15, X(b.bucket), 0.01f);
    }

    [Fact]
    public void Job13_ContainerLifterController()
    {
        Scene(() => l = M<ContainerLifterController>("boom", "bucket", "arm1", "arm2", "arm3"));
        l.speed = 6;
        l.arm1.transform.localPosition = new Vector3(10, 0, 0);
        Hold(30, "Horizontal_1", 1, "Vertical_1", 1, "Vertical_2", 1);
        Near(15, l.boom.transform.localEulerAngles.y, 0.01f);
        Near(15, l.bucket.transform.localEulerAngles.z, 0.01f);
        // At speed 6, arm1 goes from 10 to 13 in 30 frames, which is 0.1 a frame.
        Near(13, Px(l.arm1), 0.01f);
    }

    [Fact]
    public void Job14_CraneControlsController()
    {
        Scene(() => c = M<CraneControlsController>("cab", "boom", "dipper", "bucket"));
        Hold(20, "Vertical_crane1", 1);
        Hold(20, "Horizontal_crane1", 1, "Vertical_crane", 1, "Horizontal_crane", -1);
        Near(10, c.cab.transform.localEulerAngles.y, 0.01f);
        // The dipper's -20 degrees equals 40 frames at 0.5 degree, which fits Vertical_crane1
        // staying at 1 through both Holds. The other parts turn 10 degrees in the last 20 frames.
        Near(340, X(c.dipper), 0.01f);
        Near(350, X(c.boom), 0.01f);
        Near(10, X(c.bucket), 0.01f);
    }

    [Fact]
    public void Job15_DiggerController()
    {
        Scene(() => d = M<DiggerController>("boom", "bucket"));
        Hold(20, "Vertical", 1, "Vertical1", -1);
        Near(350, X(d.boom), 0.01f);
        Near(10, X(d.bucket), 0.01f);
    }

    [Fact]
    public void Job16_ForkLiftController()
    {
        Scene(() => f = M<ForkLiftController>("lifter"));
        f.speed = 2;
        Hold(30, "Vertical_1", 1);
        // At speed 2 the lifter rises 1 in 30 frames and falls 0.5 in 15, the same rate both ways.
        Near(1, f.lifter.transform.localPosition.y, 0.001f);
        Hold(15, "Vertical_1", -1);
        Near(0.5f, f.lifter.transform.localPosition.y, 0.001f);
    }

    /// <summary>
    /// The crane's inputValue of 0.5 equals what the dead-zone test feeds the crane axes.
    /// </summary>
    void All() => Scene(() => { b = M<BulldozerController>("boom", "bucket"); l = M<ContainerLifterController>("boom", "bucket", "arm1", "arm2", "arm3"); c = M<CraneControlsController>("cab", "boom", "dipper", "bucket"); c.inputValue = 0.5f; d = M<DiggerController>("boom", "bucket"); f = M<ForkLiftController>("lifter"); });

    [Fact]
    public void DeadZones_InsideThemNothingMoves()
    {
        All();
        l.arm1.transform.localPosition = new Vector3(12, 0, 0);
        l.arm3.transform.localPosition = new Vector3(2, 0, 0);
        // Putting every part's position and angles in one string means any movement breaks
        // equality.
        string Snap() => string.Join(";", made.Select(t => $"{t.localPosition}{t.localEulerAngles}"));
        var before = Snap();
        foreach (var v in new[] { 0.25f, -0.25f })
        {
            // Crane axes get ±0.5 and all others ±0.25, each for 10 frames.
            foreach (var a in Axes) CrossPlatformInputManager.SetAxis(a, a.Contains("crane") ? 2 * v : v);
            Host.Step(10);
        }
        Assert.Equal(before, Snap());
    }

    [Fact]
    public void AngleWindows_StopEachPartAtItsEnd()
    {
        All();
        f.speed = 3;
        foreach (var a in Axes) CrossPlatformInputManager.SetAxis(a, 1);
        Host.Step(240);
        // After 240 frames at full input, each part is checked against its upper stop.
        Near(340, X(b.boom)); Near(350, X(b.bucket));
        Near(35, l.bucket.transform.localEulerAngles.z);
        Near(346, X(c.boom)); Near(272, X(c.dipper)); Near(275, X(c.bucket));
        Near(272, X(d.boom)); Near(350, X(d.bucket));
        Near(2, f.lifter.transform.localPosition.y, 0.06f);
        foreach (var a in Axes) CrossPlatformInputManager.SetAxis(a, -1);
        Host.Step(360);
        Near(0, X(b.boom)); Near(40, X(b.bucket));
        // The reading must be near 360. A reading of 0 is the same pose, but Near would fail it.
        Near(360, l.bucket.transform.localEulerAngles.z);
        Near(10, X(c.boom)); Near(0, X(c.dipper)); Near(65, X(c.bucket));
        Near(0, X(d.boom)); Near(80, X(d.bucket));
        Near(-2.3f, f.lifter.transform.localPosition.y, 0.06f);
        Hold(10, "Vertical_1", 1);
        // Ten frames up from -2.3 reach -1.8, so the lifter can leave its lower stop.
        Near(-1.8f, f.lifter.transform.localPosition.y, 0.06f);
    }

    [Fact]
    public void LifterArms_ExtendInOrderAndRetractTogether()
    {
        Scene(() => l = M<ContainerLifterController>("arm1", "arm2", "arm3"));
        l.speed = 6;
        l.arm1.transform.localPosition = new Vector3(10, 0, 0);
        l.arm2.transform.localPosition = new Vector3(5, 0, 0);
        Hold(50, "Vertical_2", 1);
        // arm2 staying at exactly 5 while arm1 extends shows that the arms extend one after
        // another.
        Near(15, Px(l.arm1), 0.01f); Assert.Equal(5, Px(l.arm2));
        Hold(100, "Vertical_2", 1);
        Near(20, Px(l.arm1), 0.11f); Assert.True(Px(l.arm2) > 9); Assert.Equal(0, Px(l.arm3));
        Hold(100, "Vertical_2", 1);
        Near(13, Px(l.arm2), 0.11f); Assert.True(Px(l.arm3) > 6);
        var was = new[] { l.arm1, l.arm2, l.arm3 }.Select(Px).ToArray();
        Hold(10, "Vertical_2", -1);
        // Retracting takes 1 unit from every arm over the same 10 frames.
        Assert.All(new[] { l.arm1, l.arm2, l.arm3 }.Select((a, i) => was[i] - Px(a)), m => Near(1, m, 0.01f));
        Hold(300, "Vertical_2", -1);
        was = new[] { l.arm1, l.arm2, l.arm3 }.Select(Px).ToArray();
        Hold(10, "Vertical_2", 1);
        // After a full retract, extending moves only arm1, and arm2 and arm3 stay unchanged.
        Near(was[0] + 1, Px(l.arm1), 0.01f); Assert.Equal((was[1], was[2]), (Px(l.arm2), Px(l.arm3)));
    }

    [Fact]
    public void JackAndHook_AlternateDownAndUp()
    {
        Scene(() => l = M<ContainerLifterController>("jack"));
        var jack = l.jack.transform;
        jack.localPosition = new Vector3(0, 1.7f, 0);
        l.JackMovement();
        Host.Step(120);
        // 1.24 is halfway from 1.7 to 0.78 after 120 of 240 frames, so the jack moves at an even
        // rate.
        Near(1.24f, jack.localPosition.y, 0.001f);
        Host.Step(120);
        Near(0.78f, jack.localPosition.y, 0.001f);
        l.HookMovement();
        Host.Step(240);
        Near(1.7f, jack.localPosition.y, 0.001f);
        l.HookMovement();
        Host.Step(240);
        Near(0.78f, jack.localPosition.y, 0.001f);
    }
}
