/* Here are code snippets that have been replaced by better code. They are stored here in case useful in the future. */

using System;
using System.Linq;
using Rhino;
using Rhino.Geometry;
using Rhino.Collections;


namespace GrassHopperToAxisVM
{
    public class convert_OBSOLETE_v4p1
    {
        /// <summary>
        /// Copies each element of a non-generic Array into a new int array of the same length, in
        /// enumeration order. Any element that is not a boxed int makes the foreach cast throw.
        /// </summary>
        public static int[] toArray(Array input)
        {
            int[] inputArray = new int[input.Length];

            int i=0;
            // convert array of objects to array
            foreach (int value in input)
            {
                inputArray[i++] = value;
            }
            return inputArray;
        }
        
        /// <summary>
        /// Compares polylines segment by segment in order, using exact Line equality with no
        /// tolerance. The same points traced in reverse count as different, and two empty polylines
        /// compare equal.
        /// </summary>
        public static bool PolyLineEquals(Polyline a, Polyline b)
        {
            if (a.SegmentCount != b.SegmentCount)
                return false;
            for (int i =0; i<a.SegmentCount; i++)
            {
                if (!a.SegmentAt(i).Equals(b.SegmentAt(i)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares only topology vertex positions, index by index and with exact coordinate
        /// equality. Faces and connectivity are not checked, so meshes with the same vertices but
        /// different faces compare equal.
        /// </summary>
        public static bool MeshEquals(Mesh a, Mesh b)
        {
            Rhino.Geometry.Collections.MeshTopologyVertexList aVerts = a.TopologyVertices;
            Rhino.Geometry.Collections.MeshTopologyVertexList bVerts = b.TopologyVertices;
            
            int aCount = aVerts.Count;
            int bCount = bVerts.Count;
            
            // A count mismatch returns early.
            if (aCount != bCount)
                return false;
            for (int i = 0; i < aCount; i++)
            {
                if (aVerts.ElementAt(i).X != bVerts.ElementAt(i).X)
                {
                    return false;
                }
                if (aVerts.ElementAt(i).Y != bVerts.ElementAt(i).Y)
                {
                    return false;
                }
                if (aVerts.ElementAt(

                                    i).Z != bVerts.ElementAt(i).Z)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
