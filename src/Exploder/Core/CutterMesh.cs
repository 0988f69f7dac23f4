/*
 * Pairs a Unity mesh with a stored centroid point, as plain data.
 */
using UnityEngine;
using Exploder;
using Exploder.Core;

namespace Exploder.Core
{
    public struct CutterMesh
    {
        public Mesh mesh;
        public Vector3 centroid;
    }
}
