/*
 * Fits a natural cubic spline through the added points and evaluates it. Add collects points,
 * which the code assumes arrive with strictly increasing X. CalcCoeff sets up a tridiagonal system
 * for the second derivatives (TempM) at the interior points and solves it by forward elimination
 * and back substitution, with zero at both ends. It then stores four cubic coefficients per
 * interval on the interval's left point. SplineY reads those coefficients, so CalcCoeff must run
 * after the last Add and before any evaluation.
 */
using System.Collections.Generic;

namespace ClassLibraryBase
{
    public class CubicSpline
    {
        /// <summary>
        /// Only CalcCoeff sets this; Clear and Add leave it true.
        /// </summary>
        public bool CoeffCalculated = false;

        private List<DataPoint> ListData = new List<DataPoint>();

        public CubicSpline()
        {
        }

        public void Clear()
        {
            ListData.Clear();
        }

        public void Add(double X, double Y)
        {
            ListData.Add(new DataPoint(X, Y));
        }

        public int Count {
            get {
                return ListData.Count;
            }
        }

        private class DataPoint
        {
            public double X;
            public double Y;
            public DataPoint(double X, double Y){
                this.X = X;
                this.Y = Y;
            }
            
            // For calculations only
            public double Abcissa;
            public double DiffQuotient;
            public double Diagonal;
            public double SubDiagonal;
            public double SuperDiagonal;
            public double ColumnVector;

            // Results of the calculation
            public double TempM;

            // Four polynomial coefficients
            public double[] Coeff = new double[4];

        }

        /// <summary>
        /// Needs at least two points, or the indexing at the start fails. Dividing by Abcissa means
        /// equal X values give infinities or NaN.
        /// </summary>
        public void CalcCoeff()
        {
            // Natural Cubic Spline Algorithm

            // calculate the distances between two points
            ListData[0].Abcissa = ListData[1].X - ListData[0].X;
            ListData[0].DiffQuotient = (ListData[1].Y - ListData[0].Y) / ListData[0].Abcissa;

            int n;

            for (n = 1; n <= Count - 2; n++)
            {
                ListData[n].Abcissa = ListData[n + 1].X - ListData[n].X;
                ListData[n].DiffQuotient = (ListData[n + 1].Y - ListData[n].Y) / ListData[n].Abcissa;

                // Row n stores h_n, which row n+1 reads as its sub-diagonal during elimination.
                ListData[n].SubDiagonal = ListData[n].Abcissa;
                ListData[n].Diagonal = 2 * (ListData[n - 1].Abcissa + ListData[n].Abcissa);
                ListData[n].SuperDiagonal = ListData[n].Abcissa;
            }

            // Calc the right side of the system of linear equations
            for (n = 1; n <= Count - 2; n++)
                ListData[n].ColumnVector = 6 * (ListData[n].DiffQuotient - ListData[n - 1].DiffQuotient);

            // Gauss set dataElements for the elimination process and to solve the Equation iterative
            ListData[0].TempM = 0;
            ListData[Count - 1].TempM = 0;
            for (n = 2; n <= Count - 2; n++)
            {
                // Thomas-style elimination removes row n's sub-diagonal using the already reduced
                // row n-1.
                double Factor = ListData[n - 1].SubDiagonal / ListData[n - 1].Diagonal;
                ListData[n].Diagonal -= Factor * ListData[n - 1].SuperDiagonal;
                ListData[n].ColumnVector -= Factor * ListData[n - 1].ColumnVector;
            }

            // With only two points this writes index 0 as 0/0, which the resets below overwrite.
            ListData[Count - 2].TempM = ListData[Count - 2].ColumnVector / ListData[Count - 2].Diagonal;
            for (n = Count - 3; n >= 1; n += -1)
                ListData[n].TempM = (ListData[n].ColumnVector - ListData[n].SuperDiagonal * ListData[n + 1].TempM) / ListData[n].Diagonal;

            // Natural spline ends have zero second derivative, and these resets restore that after
            // back substitution.
            ListData[0].TempM = 0;
            ListData[Count - 1].TempM = 0;

            // Calc the polynomial coefficients
            for (n = 0; n <= Count - 2; n++)
            {
                ListData[n].Coeff[0] = ListData[n].Y;

                // Continuing the example, Diagonal 4 gives M1 = -3, so interval 0 gets b = 1 - (0
                // - 3)/6 = 1.5 and d = -0.5, and at z = 1 that yields 1.
                ListData[n].Coeff[1] = ListData[n].DiffQuotient - ListData[n].Abcissa * (2 * ListData[n].TempM + ListData[n + 1].TempM) / 6;
                ListData[n].Coeff[2] = ListData[n].TempM / 2;
                ListData[n].Coeff[3] = (ListData[n + 1].TempM - ListData[n].TempM) / (6 * ListData[n].Abcissa);
            }

            CoeffCalculated = true;
        }

        public double SplineY(double X)
        {
            bool E;
            // Drops the extrapolation flag.
            double Y = SplineY(X, out E);
            return Y;
        }

        public double SplineY(double X, out bool IsExtrapolation)
        {
            // Stays 0 if no interval matches, for instance when X is NaN.
            int I = 0;
            double SplineY;
            double z;

            if (X < ListData[0].X)
            {
                IsExtrapolation = true;
                return ExtrapolationY(X, 0, 0);
            }
            else if (X > ListData[Count - 1].X)
            {
                IsExtrapolation = true;
                return ExtrapolationY(X, Count - 2, Count - 1);
            }

            for (int n = 1; n <= Count - 1; n++)
            {
                // Takes the first match, so an X on a shared knot uses the interval to its left.
                if (ListData[n - 1].X <= X & X <= ListData[n].X)
                {
                    I = n - 1;
                    break;
                }
            }

            // Calculate value on the spline
            z = X - ListData[I].X;
            IsExtrapolation = false;
            // Horner form of a + b z + c z^2 + d z^3.
            SplineY = ((ListData[I].Coeff[3] * z + ListData[I].Coeff[2]) * z + ListData[I].Coeff[1]) * z + ListData[I].Coeff[0];
            return SplineY;
        }

        /// <summary>
        /// Returns the tangent of segment SplineIndex taken at point PointIndex. Below the range
        /// this is the first segment at its left end, where z = 0 and the slope is Coeff[1]. Above
        /// the range it is the last segment at its right end.
        /// </summary>
        private double ExtrapolationY(double X, int SplineIndex, int PointIndex)
        {

            // First build a tangent
            // Y(X) = a(1) + b(1)*x with b(1) = 3*a(4)*z + 2 *a(3) and  a(1) = y[pointIndex] - b * x[pointIndex]

            double Delt_X_From_DataPoint = ListData[PointIndex].X;
            double Y_from_DataPoint = ListData[PointIndex].Y;

            double z = Delt_X_From_DataPoint - ListData[SplineIndex].X;
            double B = (3 * ListData[SplineIndex].Coeff[3] * z + 2 * ListData[SplineIndex].Coeff[2]) * z + ListData[SplineIndex].Coeff[1];
            // The intercept makes the line pass through the end point.
            double A = Y_from_DataPoint - B * Delt_X_From_DataPoint;

            // return Y(X)
            return B * X + A;
        }
    }
}
