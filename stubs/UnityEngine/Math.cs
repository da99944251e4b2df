// Stand-in for the Unity engine: vectors, rotations, bounds and the math helpers the game's
// scripts call. It is not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public Vector3(float x, float y) : this(x, y, 0) { }

    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    /// <summary>Degrees about z, then x, then y, as Unity applies them.</summary>
    public static Quaternion Euler(Vector3 euler) =>
        Axis(euler.y, new Vector3(0, 1, 0)) * Axis(euler.x, new Vector3(1, 0, 0)) * Axis(euler.z, new Vector3(0, 0, 1));

    static Quaternion Axis(float degrees, Vector3 axis)
    {
        double half = degrees * Math.PI / 360;
        var s = (float)Math.Sin(half);
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
        return new Vector3(r.x, r.y, r.z);
    }

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
}

/// <summary>An axis-aligned box.</summary>
public struct Bounds
{
    readonly Vector3 center;

    public Bounds(Vector3 center, Vector3 size)
    {
        this.center = center;
        extents = size * 0.5f;
    }

    public Vector3 extents { get; }

    /// <summary>True where the boxes overlap or touch.</summary>
    public bool Intersects(Bounds bounds) =>
        Math.Abs(center.x - bounds.center.x) <= extents.x + bounds.extents.x &&
        Math.Abs(center.y - bounds.center.y) <= extents.y + bounds.extents.y &&
        Math.Abs(center.z - bounds.center.z) <= extents.z + bounds.extents.z;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static float Sqrt(float f) => (float)Math.Sqrt(f);
    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

    /// <summary>Smooth 2-D gradient noise in 0..1; the same input gives the same output.</summary>
    public static float PerlinNoise(float x, float y)
    {
        int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
        float fx = x - x0, fy = y - y0, u = Fade(fx), v = Fade(fy);
        float bottom = Lerp(Gradient(x0, y0, fx, fy), Gradient(x0 + 1, y0, fx - 1, fy), u);
        float top = Lerp(Gradient(x0, y0 + 1, fx, fy - 1), Gradient(x0 + 1, y0 + 1, fx - 1, fy - 1), u);
        // For the same input, values differ from Unity's. They are clamped to 0..1, whereas
        // Unity's may fall slightly outside that range.
        return Clamp(Lerp(bottom, top, v) * 0.7071f + 0.5f, 0, 1);
    }

    static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);

    /// <summary>The dot product of the corner's hashed unit gradient with the offset from that corner.</summary>
    static float Gradient(int cornerX, int cornerY, float dx, float dy)
    {
        uint hash = unchecked((uint)(cornerX * 374761393 + cornerY * 668265263));
        hash = unchecked((hash ^ (hash >> 13)) * 1274126177);
        double angle = (hash ^ (hash >> 16)) / 4294967296.0 * 2 * Math.PI;
        return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
    }
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    /// <summary>A whole number from min up to, but not including, max.</summary>
    public static int Range(int min, int max) => random.Next(min, max);
}
