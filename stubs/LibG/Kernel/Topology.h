// Plain stand-in of the native geometry kernel (libLibG.so): what the topology areas (solids, surfaces, panels) share.
// A topology owner (a solid, a surface, a poly-surface, a panel surface) names its faces as surfaces (define_faces);
// its B-rep is sewn from them on each query: vertices and edges that coincide are one, in the order they first appear
// along the faces' perimeters. Each perimeter curve of a face is a coedge of the face's loops: a loop is a run of
// coedges each starting where the one before ends, and a face's first loop is its external one. A Face, Edge, Vertex,
// Loop or CoEdge record holds its index and, as its part, the owner it belongs to.
#pragma once
#include "Curves.h"

namespace libg {

// A Surface record holds its shape as its one number and its geometry as parts:
//   planar patch: the closed curve that bounds it (its normal follows the curve's turn, right-handed);
//   cone side:    the circles at its start and its end (a radius of 0 at an apex), sharing their x axis;
//   sphere:       its equator (center, polar axis as normal, x axis, radius).
enum Shape { Planar = 0, ConeSide = 1, SphereSide = 2 };
Ref make_surface(Shape shape, std::vector<Ref> parts);
Ref make_circle(Vec3 center, Vec3 normal, Vec3 x_axis, double radius); // radius 0 allowed (an apex)
Ref make_polygon(const std::string& kind, const std::vector<Vec3>& corners); // closed: the last corner joins the first
Vec3 area_vector(const Obj& closed_curve);       // half the integral of p x dp: its length is the area bounded
double surface_area(const Obj& surface);
std::vector<Ref> perimeter_curves(const Obj& surface);
std::vector<Vec3> corners_of(const Obj& polycurve); // the segments' start points

// Faces of an owner, as surfaces.
using FacesFn = std::function<std::vector<Ref>(const Obj&)>;
void define_faces(const std::string& kind, FacesFn f);

struct Brep {
    struct Edge { int v0, v1; Ref curve; std::vector<int> faces; };
    struct Face { Ref surface; std::vector<int> edges, vertices, loops; };
    struct Loop { int face; std::vector<int> coedges; };
    struct CoEdge { int edge, loop, v0, v1; bool reversed; }; // reversed: it runs against its edge's curve
    std::vector<Vec3> vertices;
    std::vector<Edge> edges;
    std::vector<Face> faces;
    std::vector<Loop> loops;
    std::vector<CoEdge> coedges;
};
Brep brep_of(const Obj& owner);
Ref element(const char* kind, int index, const Ref& owner); // a Face, Edge, Vertex, Loop or CoEdge record

// The triangles of a surface, counter-clockwise about its normal, into the render buffers.
void tessellate_surface(const Obj& surface, Graphics& g);

} // namespace libg
