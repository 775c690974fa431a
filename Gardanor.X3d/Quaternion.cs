/*
 * Represents a rotation as a quaternion stored in a four-element double array: the vector part is
 * at indices 0 to 2 and the scalar at index 3, starting as the identity (0,0,0,1). Instances are
 * built from an axis and angle, an SFRotation or a rotation matrix. They are combined with the
 * Hamilton product, interpolated with slerp and applied to vectors and points, and getAxisAngle
 * converts back. Most operations assume unit length, which renormalize restores.
 */
using System;

namespace Gardanor.X3d {
    /// <summary>
    /// Summary description for Quaternion.

    /// </summary>
    public class Quaternion {
        /// <summary>
        /// Indices 0 to 2 are the vector part and 3 is the scalar. Any other index throws
        /// IndexOutOfRangeException from the array.
        /// </summary>
        public double this[int i] {
          get { return val[i]; }
          set { val[i] = value; }
        }

        private double[] val = { 0, 0, 0, 1 };

        /// <summary>
        /// When 1 minus the cosine between the slerp inputs is at most this value, slerp switches
        /// to linear weights rather than divide by a sine near zero.
        /// </summary>
        private const float slerp_epsilon = 1e-5f;


        public Quaternion() {

        }

        /// <summary>
        /// Quaternion constructor.
        /// </summary>
        /// <param name="axis">Rotationsaxis</param>
        /// <param name="angle">Rotationwinkel in Rad</param>
        public Quaternion(SmallSFVec3f axis, double angle) {
            // Builds (sin(a/2)·axis, cos(a/2)); the result has unit length only if axis does.
            // Example: axis (0,1,0) with angle π gives (0,1,0,0).
            double sina = Math.Sin(angle / 2f);
            val[0] = sina * axis[0];
            val[1] = sina * axis[1];
            val[2] = sina * axis[2];
            val[3] = Math.Cos(angle / 2f);
        }

        public Quaternion(SFRotation rot) {
            double sina = Math.Sin(rot.angle / 2f);
            val[0] = sina * rot.x;
            val[1] = sina * rot.y;
            val[2] = sina * rot.z;
            val[3] = Math.Cos(rot.angle / 2f);
        }

        public Quaternion(Quaternion q) {
            // Copies the four components, so later changes to q leave this instance unaffected.
            double[] q_v = q.val;

            val[0] = q_v[0];
            val[1] = q_v[1];
            val[2] = q_v[2];
            val[3] = q_v[3];
        }

        private Quaternion(double[] vals) {
            // Adopts the array itself as storage. Every caller passes a freshly made four-element
            // array.
            val = vals;
        }

        public void create(SmallSFVec3f axis, float angle) {
            double sina = Math.Sin(angle / 2d);
            val[0] = sina * axis[0];
            val[1] = sina * axis[1];
            val[2] = sina * axis[2];

            val[3] = Math.Cos(angle / 2d);
        }
        /// <summary>
        /// Returns {x, y, z, angle} for the rotation between coordinate axis num and v. The axis is
        /// the cross product of unit axis num with v, and the cosine passed on is v[num], which
        /// equals their dot product only when v has unit length. Example: num 2 with v (1,0,0)
        /// gives axis (0,1,0), cosine 0 and the result {0,1,0,π/2}. num must be 0, 1 or 2, because
        /// any other value makes v[num] throw for a three-element v.
        /// </summary>
        public static float[] rotationAxisToVector(int num, float[] v) {
            SmallSFVec3f rotaxis;
            rotaxis = new SmallSFVec3f();
            switch (num) {
                case 0:
                    rotaxis.x = 0.0f;
                    rotaxis.y = -v[2];
                    rotaxis.z = v[1];
                    break;
                case 1:
                    rotaxis.x = v[2];
                    rotaxis.y = 0.0f;
                    rotaxis.z = -v[0];
                    break;
                case 2:
                    rotaxis.x = -v[1];
                    rotaxis.y = v[0];
                    rotaxis.z = 0.0f;
                    break;
            }

            return rotationBetweenVectorsInternal(rotaxis, v[num],
               new SmallSFVec3f(v[0], v[1], v[2]));
        }

        public float[] staticRotationAxisToVector(int num, float x, float y, float z) {
            return rotationAxisToVector(num, new float[] { x, y, z });
        }

        private static float[] rotationBetweenVectorsInternal(Vector rotaxis, double dotpr, Vector b) {
            // We compute the axis and angle of the rotation that brings b onto a
            // (That means not a onto b, since the returned rotation is applied using 
            // rotatepointCenter which rotates the vectors inversely)

            SFRotation rot = new SFRotation();
            double rotaxissqr = rotaxis.normalize();

            // With a cosine strictly between -1 and 1, the normalized axis and acos of the cosine
            // are returned. A cosine of 1 or more takes the co-linear branch, and -1 or less takes
            // the anti-linear one. In those two branches, any entry not set keeps the value of a
            // new SFRotation.
            if (rotaxissqr >= 0f && dotpr < 1f && dotpr > -1f) {
                rot[0] = rotaxis[0];
                rot[1] = rotaxis[1];
                rot[2] = rotaxis[2];
                rot[3] = Math.Acos(dotpr);
                return new float[] { (float)rot[0], (float)rot[1], (float)rot[2], (float)rot[3] };
            }
            else if (dotpr > 0f) { //co-linear
                rot[0] = 1f;
                return new float[] { (float)rot[0], (float)rot[1], (float)rot[2], (float)rot[3] };
            }
            else { //anti-linear
                rot[3] = Math.PI;  // 180° around any axis
                return new float[] { (float)rot[0], (float)rot[1], (float)rot[2], (float)rot[3] };
            }
        }


        /// <summary>
        /// Quaternion with values 0, 0, 0, 1.
        /// </summary>
        public void reset() {
            val[0] = val[1] = val[2] = 0f;
            val[3] = 1f;
        }

        /// <summary>
        /// Level a Quaternion.
        /// </summary>
        public void levelize() {
            // Keeping only the y and scalar parts leaves a rotation about the y axis, rescaled to
            // unit length. If both parts were zero, renormalize yields the identity.
            val[0] = val[2] = 0f;
            renormalize();
        }

        /// <summary>
        /// No Tilt.
        /// </summary>
        public void untilt() {
            val[2] = 0f;
            renormalize();
        }

        /// <summary>
        /// Normalize the Quaternion.
        /// </summary>
        public void renormalize() {
            // The norm is computed in float precision. Example: (0,0,0,2) has norm 2 and becomes
            // (0,0,0,1). An all-zero quaternion falls back to the identity instead of dividing by
            // zero.
            float norm = (float)Math.Sqrt(val[0] * val[0] + val[1] * val[1] + val[2] * val[2]
                                  + val[3] * val[3]);
            if (norm == 0f) {
                reset();
                return;
            }
            norm = 1f / norm;
            val[0] *= norm;
            val[1] *= norm;
            val[2] *= norm;
            val[3] *= norm;
        }

        public double[] getAxisAngle() {
            double[] rot_val = { 0.0, 0.0, 0.0, 0.0 };
            // For a unit quaternion, w = cos θ with θ half the rotation angle. The axis is
            // therefore the vector part divided by sin θ, and the angle is 2θ. Example: (0,
            // 0.7071, 0, 0.7071) gives θ = π/4, axis (0,1,0) and angle π/2. A w outside -1..1
            // makes Acos return NaN.
            double theta = Math.Acos(val[3]);
            float scale = (float)Math.Sin(theta);
            // Prevent divide by zero
            if (scale != 0.0f) {
                rot_val[0] = val[0] / scale;
                rot_val[1] = val[1] / scale;
                rot_val[2] = val[2] / scale;
                rot_val[3] = 2.0f * theta;
            }
            else {
                // Angle is zero, return vector as x axis
                rot_val[0] = 1.0f;
                rot_val[1] = rot_val[2] = 0.0f;
                rot_val[3] = 0.0;
            }
            return rot_val;
        }

        public static Quaternion product(Quaternion q0, Quaternion q1) {
            Quaternion q2 = new Quaternion();
            // The implicit double[] conversion copies the product's components into a new array
            // for q2.
            q2.val = (double[])doMultiplication(q0, q1);
            return q2;
        }

        public static implicit operator double[](Quaternion q) {
            double[] result = {q.val[0], q.val[1], q.val[2], q.val[3] };
            return result;
        }

        /// <summary>
        ///  multiplies a quaternion with another
        ///  order of multiplication is "this * q1"
        /// </summary>
        /// <param name="q1"></param>
        public void multiply(Quaternion q1) {
            // With this * q1, rotateVector on the result applies q1's rotation first and then this
            // one.
            val = (double[])doMultiplication(this, q1);
        }

        /// <summary>
        ///  multiplies a quaternion with another
        ///  order of multiplication is "q1 * this"
        /// </summary>
        /// <param name="q1"></param>
        public void multiplyLeft(Quaternion q1) {
            // With q1 * this, this rotation is applied first and then q1's.
            val = (double[])doMultiplication(q1, this);
        }

        /// <summary>
        /// Hamilton product: the vector part is s0·v1 + s1·v0 + v0×v1 and the scalar is s0·s1 −
        /// v0·v1. The product is not commutative, which is why multiply and multiplyLeft give
        /// different results.
        /// </summary>
        private static Quaternion doMultiplication(Quaternion q0, Quaternion q1) {

            double[] result = new double[4];

            double[] q0_val = q0.val;
            double[] q1_val = q1.val;

            double q0_s = q0.val[3];
            double q1_s = q1.val[3];

            result[0] = (q0_s * q1_val[0] + q1_s * q0_val[0] +
                         q0_val[1] * q1_val[2] - q0_val[2] * q1_val[1]);
            result[1] = (q0_s * q1_val[1] + q1_s * q0_val[1] +
                         q0_val[2] * q1_val[0] - q0_val[0] * q1_val[2]);
            result[2] = (q0_s * q1_val[2] + q1_s * q0_val[2] +
                         q0_val[0] * q1_val[1] - q0_val[1] * q1_val[0]);

            result[3] = (q0_s * q1_s - (
                          q0_val[0] * q1_val[0] +
                          q0_val[1] * q1_val[1] +
                          q0_val[2] * q1_val[2]));

            return new Quaternion(result);
        }

        public static Quaternion slerp(Quaternion q1, Quaternion q2, float t) {

            int i;
            double[] q1_val = q1.val;
            double[] q2_val = q2.val;

            double[] result = new double[4];

            // cosine theta = dot product of a and b
            double cosom = q1_val[0] * q2_val[0]
                    + q1_val[1] * q2_val[1]
                    + q1_val[2] * q2_val[2]
                    + q1_val[3] * q2_val[3]; // dot product

            // adjust signs (if necessary) 
            bool quad = false;
            // A negative dot product puts q2 in the opposite hemisphere. The cosine is made
            // positive here and q2's weight is negated below, so the interpolation follows the
            // shorter arc, since q and −q are the same rotation.
            if (quad = cosom < 0.0) { // flip quadrants
                cosom = -cosom;
            }

            // calculate coefficients        

            double sclp;
            double sclq;
            if ((1.0 - cosom) > slerp_epsilon) {
                // standard case     
                double omega = Math.Acos(cosom);
                double sinom = Math.Sin(omega);
                // Weights sin((1−t)ω)/sin ω and sin(tω)/sin ω give q1 at t = 0 and q2 (or −q2) at
                // t = 1.
                sclp = Math.Sin((1.0 - t) * omega) / sinom;
                sclq = Math.Sin(t * omega) / sinom;
            }
            else {
                // very close, do linear interp (because it's faster)
                sclp = 1.0 - t;
                sclq = t;
            }

            if (quad == true) {
                sclq = -sclq;
            }

            // perform interpolation
            for (i = 0; i < 4; i++) {
                // The blend is not renormalized; in the linear branch its length can be slightly
                // below 1.
                result[i] = (float)(sclp * q1_val[i] + sclq * q2_val[i]);
            }


            return new Quaternion(result);

        }

        /// <summary>
        /// Returns the image of coordinate axis num under this rotation: the rotateVector result
        /// for that unit vector, with the zero terms dropped. Example: for (0,0,0.7071,0.7071), num
        /// 0 gives (0,1,0). num must be 0, 1 or 2, or axis[num] throws.
        /// </summary>
        public double[] transformAxis(int num) {
            double[] axis = { 0.0f, 0.0f, 0.0f };

            double[] this_val = val;

            double s = val[3];

            axis[num] = 2.0f * s * s - 1.0f;
            s *= 2.0f;

            switch (num) {
                case 0:
                    axis[1] = s * this_val[2];
                    axis[2] = -s * this_val[1];
                    break;
                case 1:
                    axis[0] = -s * this_val[2];
                    axis[2] = s * this_val[0];
                    break;
                case 2:
                    axis[0] = s * this_val[1];
                    axis[1] = -s * this_val[0];
                    break;
            }

            s = 2.0f * this_val[num];

            axis[0] += s * this_val[0];
            axis[1] += s * this_val[1];
            axis[2] += s * this_val[2];

            return axis;
        }


        public double[] rotateVector(double[] v) {

            double[] result = new double[3];

            double[] this_val = this.val;

            double qs = this.val[3];
            // Computes q·v·q* for a unit quaternion as (2w²−1)v + 2(q·v)q + 2w(q×v). Example: for
            // 90° about z, (0,0,0.7071,0.7071), and v (1,0,0), scale and dot are 0 and the cross
            // term gives (0,1,0).
            double s = 2.0 * qs;
            double scale = s * qs - 1.0;
            double dot = 2.0 * (v[0] * this_val[0] + v[1] * this_val[1] + v[2] * this_val[2]);
            //
            // vector-scaled part
            //
            result[0] = scale * v[0] + dot * this_val[0];
            result[1] = scale * v[1] + dot * this_val[1];
            result[2] = scale * v[2] + dot * this_val[2];
            //
            // cross product part added separately
            //
            result[0] = result[0] + s * (this_val[1] * v[2] - this_val[2] * v[1]);
            result[1] = result[1] + s * (this_val[2] * v[0] - this_val[0] * v[2]);
            result[2] = result[2] + s * (this_val[0] * v[1] - this_val[1] * v[0]);

            return result;
        }

        public double[] rotatePointCenter(double[] v, double[] c) {
            double[] result = new double[3];

            // Shifting to the centre, rotating and shifting back rotates v about an axis through c
            // rather than through the origin.
            result[0] = v[0] - c[0];
            result[1] = v[1] - c[1];
            result[2] = v[2] - c[2];

            result = rotateVector(result);

            result[0] += c[0];
            result[1] += c[1];
            result[2] += c[2];

            return result;
        }

        public static Quaternion Matrix2Quaternion(float[][] m) {
            double[] result = new double[4];

            int i, j, k;
            int[] nxt = { 1, 2, 0 };

            // If the product of the diagonal entries is negative, every entry of m is negated in
            // place, so the caller's matrix is changed.
            double dtrace = (double)(m[0][0] * m[1][1] * m[2][2]);

            if (dtrace < 0.0) {
                for (i = 0; i < 3; i++)
                    for (j = 0; j < 3; j++)
                        m[i][j] = (float)(m[i][j] * -1.0);
            }
            double trace = m[0][0] + m[1][1] + m[2][2];

            // With a positive trace, w = sqrt(trace+1)/2, and the vector part comes from
            // off-diagonal differences scaled by 1/(4w). Example: the identity has trace 3, so s =
            // 2, w = 1 and x = y = z = 0.
            if (trace > 0.0) {

                double s = Math.Sqrt(trace + 1.0);
                result[3] = s / 2.0;
                s = 0.5 / s;

                result[0] = (m[1][2] - m[2][1]) * s;
                result[1] = (m[2][0] - m[0][2]) * s;
                result[2] = (m[0][1] - m[1][0]) * s;

            }
            else {

                double scale;

                // Otherwise the component for the largest diagonal entry i is computed first,
                // which keeps the square-root argument as large as possible. j and k are the next
                // two indices in cyclic order taken from nxt.
                i = 0;
                if (m[1][1] > m[0][0]) i = 1;
                if (m[2][2] > m[i][i]) i = 2;
                j = nxt[i];
                k = nxt[j];

                scale = Math.Sqrt((double)(m[i][i] - (m[j][j]
                                                + m[k][k]) + 1.0f));

                result[i] = scale * 0.5;

                // A zero scale stays zero, so the remaining components become 0 instead of
                // dividing by zero.
                if (scale != 0.0) scale = 0.5 / scale;

                result[3] = (m[j][k] - m[k][j]) * scale;
                result[j] = (m[i][j] + m[j][i]) * scale;
                result[k] = (m[i][k] + m[k][i]) * scale;
            }

            return new Quaternion(result);
        }
    }
}
