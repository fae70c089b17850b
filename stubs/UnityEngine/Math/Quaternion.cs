// Stand-in for Unity's UnityEngine.Quaternion: rotations, with Unity's Euler order (Z, then X, then Y).
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public static Quaternion operator *(Quaternion l, Quaternion r)
        {
            return new Quaternion(
                l.w * r.x + l.x * r.w + l.y * r.z - l.z * r.y,
                l.w * r.y + l.y * r.w + l.z * r.x - l.x * r.z,
                l.w * r.z + l.z * r.w + l.x * r.y - l.y * r.x,
                l.w * r.w - l.x * r.x - l.y * r.y - l.z * r.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
            float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
            float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
            float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
            return new Vector3(
                (1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
                (xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
                (xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double len = Math.Sqrt((double)axis.x * axis.x + (double)axis.y * axis.y + (double)axis.z * axis.z);
            if (len < 1E-06) return identity;
            double half = angle * Math.PI / 360.0;
            double s = Math.Sin(half) / len;
            return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(half));
        }

        // Rotation about Z, then X, then Y (angles in degrees), as Unity does.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public Vector3 eulerAngles
        {
            get
            {
                double m00, m01, m02, m10, m11, m12, m20, m21, m22;
                ToMatrix(out m00, out m01, out m02, out m10, out m11, out m12, out m20, out m21, out m22);
                double ex, ey, ez;
                double sx = Math.Max(-1.0, Math.Min(1.0, -m12));
                if (Math.Abs(sx) < 0.999999)
                {
                    ex = Math.Asin(sx);
                    ey = Math.Atan2(m02, m22);
                    ez = Math.Atan2(m10, m11);
                }
                else
                {
                    // Looking straight up or down: the Y and Z turns share an axis; Z is given 0.
                    ex = sx > 0 ? Math.PI / 2 : -Math.PI / 2;
                    ey = Math.Atan2(-m20, m00);
                    ez = 0.0;
                }
                return new Vector3(Positive(ex), Positive(ey), Positive(ez));
            }
            set { this = Euler(value); }
        }

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            double fl = Math.Sqrt((double)forward.x * forward.x + (double)forward.y * forward.y + (double)forward.z * forward.z);
            // Unity logs that message as well as returning identity; this stub returns identity
            // without logging anything.
            if (fl < 1E-05) return identity; // Unity: "Look rotation viewing vector is zero"
            double zx = forward.x / fl, zy = forward.y / fl, zz = forward.z / fl;
            // x axis = up x forward
            double xx = upwards.y * zz - upwards.z * zy;
            double xy = upwards.z * zx - upwards.x * zz;
            double xz = upwards.x * zy - upwards.y * zx;
            double xl = Math.Sqrt(xx * xx + xy * xy + xz * xz);
            if (xl < 1E-06) return FromForward(zx, zy, zz); // up parallel to forward
            xx /= xl; xy /= xl; xz /= xl;
            // y axis = forward x x axis
            double yx = zy * xz - zz * xy;
            double yy = zz * xx - zx * xz;
            double yz = zx * xy - zy * xx;
            return FromMatrix(xx, yx, zx, xy, yy, zy, xz, yz, zz);
        }

        public override bool Equals(object other)
        {
            if (!(other is Quaternion)) return false;
            Quaternion q = (Quaternion)other;
            return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
        }

        public override string ToString()
        {
            return "(" + MathFormat.F(x, "F1") + ", " + MathFormat.F(y, "F1") + ", " + MathFormat.F(z, "F1") + ", "
                + MathFormat.F(w, "F1") + ")";
        }

        // Radians to degrees in [0, 360); a hair below 360 (float noise) counts as 0.
        static float Positive(double radians)
        {
            double d = radians * (180.0 / Math.PI) + 0.0; // + 0.0 turns -0 into 0
            if (d < 0) d += 360.0;
            float f = (float)d;
            if (f >= 360f - 0.001f) f = 0f;
            return f;
        }

        static Quaternion Normalized(double x, double y, double z, double w)
        {
            double n = Math.Sqrt(x * x + y * y + z * z + w * w);
            if (n < 1E-12) return identity;
            return new Quaternion((float)(x / n), (float)(y / n), (float)(z / n), (float)(w / n));
        }

        // Rotation matrix of this quaternion, normalised first; a zero quaternion gives identity.
        void ToMatrix(out double m00, out double m01, out double m02, out double m10, out double m11, out double m12,
            out double m20, out double m21, out double m22)
        {
            double qx = x, qy = y, qz = z, qw = w;
            double n = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
            if (n < 1E-12) { qx = qy = qz = 0; qw = 1; }
            else { qx /= n; qy /= n; qz /= n; qw /= n; }
            m00 = 1 - 2 * (qy * qy + qz * qz); m01 = 2 * (qx * qy - qw * qz); m02 = 2 * (qx * qz + qw * qy);
            m10 = 2 * (qx * qy + qw * qz); m11 = 1 - 2 * (qx * qx + qz * qz); m12 = 2 * (qy * qz - qw * qx);
            m20 = 2 * (qx * qz - qw * qy); m21 = 2 * (qy * qz + qw * qx); m22 = 1 - 2 * (qx * qx + qy * qy);
        }

        static Quaternion FromMatrix(double m00, double m01, double m02, double m10, double m11, double m12,
            double m20, double m21, double m22)
        {
            double trace = m00 + m11 + m22;
            double s;
            if (trace > 0)
            {
                s = Math.Sqrt(trace + 1.0) * 2;
                return Normalized((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25 * s);
            }
            if (m00 > m11 && m00 > m22)
            {
                s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2;
                return Normalized(0.25 * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
            }
            if (m11 > m22)
            {
                s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2;
                return Normalized((m01 + m10) / s, 0.25 * s, (m12 + m21) / s, (m02 - m20) / s);
            }
            s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2;
            return Normalized((m02 + m20) / s, (m12 + m21) / s, 0.25 * s, (m10 - m01) / s);
        }

        // The shortest turn from (0, 0, 1) to the unit vector (fx, fy, fz).
        static Quaternion FromForward(double fx, double fy, double fz)
        {
            if (fz > 0.999999) return identity;
            if (fz < -0.999999) return new Quaternion(0f, 1f, 0f, 0f);
            // axis = (0, 0, 1) x f = (-fy, fx, 0), w = 1 + cos
            return Normalized(-fy, fx, 0.0, 1.0 + fz);
        }
    }
}
