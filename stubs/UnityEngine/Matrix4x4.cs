// Stand-in for the Unity engine: Matrix4x4 (mRC = row R, column C; points are columns).
using System;

namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		public static Matrix4x4 identity
		{
			get { Matrix4x4 m = new Matrix4x4(); m.m00 = m.m11 = m.m22 = m.m33 = 1f; return m; }
		}

		public static Matrix4x4 zero { get { return new Matrix4x4(); } }

		// Translation * rotation * scale.
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 cx = q * new Vector3(s.x, 0f, 0f), cy = q * new Vector3(0f, s.y, 0f), cz = q * new Vector3(0f, 0f, s.z);
			Matrix4x4 m = new Matrix4x4();
			m.m00 = cx.x; m.m01 = cy.x; m.m02 = cz.x; m.m03 = pos.x;
			m.m10 = cx.y; m.m11 = cy.y; m.m12 = cz.y; m.m13 = pos.y;
			m.m20 = cx.z; m.m21 = cy.z; m.m22 = cz.z; m.m23 = pos.z;
			m.m33 = 1f;
			return m;
		}

		float[] ToArray()
		{
			return new float[] { m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33 };
		}

		static Matrix4x4 FromArray(double[] a)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = (float)a[0]; m.m01 = (float)a[1]; m.m02 = (float)a[2]; m.m03 = (float)a[3];
			m.m10 = (float)a[4]; m.m11 = (float)a[5]; m.m12 = (float)a[6]; m.m13 = (float)a[7];
			m.m20 = (float)a[8]; m.m21 = (float)a[9]; m.m22 = (float)a[10]; m.m23 = (float)a[11];
			m.m30 = (float)a[12]; m.m31 = (float)a[13]; m.m32 = (float)a[14]; m.m33 = (float)a[15];
			return m;
		}

		// Gauss-Jordan elimination with partial pivoting; a singular matrix gives the zero matrix.
		public Matrix4x4 inverse
		{
			get
			{
				float[] src = ToArray();
				double[,] a = new double[4, 8];
				for (int r = 0; r < 4; r++)
				{
					for (int c = 0; c < 4; c++) a[r, c] = src[r * 4 + c];
					a[r, 4 + r] = 1;
				}
				for (int c = 0; c < 4; c++)
				{
					int p = c;
					for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
					if (Math.Abs(a[p, c]) < 1e-12) return zero;
					for (int k = 0; k < 8; k++) { double t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t; }
					double d = a[c, c];
					for (int k = 0; k < 8; k++) a[c, k] /= d;
					for (int r = 0; r < 4; r++)
					{
						if (r == c || a[r, c] == 0) continue;
						double f = a[r, c];
						for (int k = 0; k < 8; k++) a[r, k] -= f * a[c, k];
					}
				}
				double[] o = new double[16];
				for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) o[r * 4 + c] = a[r, 4 + c];
				return FromArray(o);
			}
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			float[] x = a.ToArray(), y = b.ToArray();
			double[] o = new double[16];
			for (int r = 0; r < 4; r++)
				for (int c = 0; c < 4; c++)
					for (int k = 0; k < 4; k++) o[r * 4 + c] += (double)x[r * 4 + k] * y[k * 4 + c];
			return FromArray(o);
		}

		// Full projective transform (divides by w).
		public Vector3 MultiplyPoint(Vector3 v)
		{
			Vector3 p = MultiplyPoint3x4(v);
			float w = m30 * v.x + m31 * v.y + m32 * v.z + m33;
			// When w is 0 this stub returns the point undivided, unlike Unity, which divides by w
			// anyway.
			return w == 0f || w == 1f ? p : p / w;
		}

		public Vector3 MultiplyPoint3x4(Vector3 v)
		{
			return new Vector3(m00 * v.x + m01 * v.y + m02 * v.z + m03,
				m10 * v.x + m11 * v.y + m12 * v.z + m13,
				m20 * v.x + m21 * v.y + m22 * v.z + m23);
		}

		public Vector3 MultiplyVector(Vector3 v)
		{
			return new Vector3(m00 * v.x + m01 * v.y + m02 * v.z,
				m10 * v.x + m11 * v.y + m12 * v.z,
				m20 * v.x + m21 * v.y + m22 * v.z);
		}
	}
}
