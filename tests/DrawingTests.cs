/*
 * Checks that a mouse drag in level 1 turns the existing Line object into a drawn line with a mesh
 * and an enabled polygon collider, that a second stroke adds a new line, that a drag near the
 * bottom of the screen adds none, and that the first line is gone 200 frames later.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrawingTests
{
    const string Drag = "down;frames 1;mouse 260 610;frames 1;mouse 320 620;frames 1;mouse 380 630;frames 1;mouse 440 640;frames 1;mouse 500 650;frames 1";
    const string Stroke = Drag + ";up;frames 1";

    [Fact]
    public void StrokeBecomesLineWithMeshAndColliderThenGoes()
    {
        Game.Start(1);
        var first = GameObject.Find("Line");
        Game.Run("mouse 200 600;" + Drag);
        var mesh = first.GetComponent<MeshFilter>().mesh;
        Game.Run("frames 1;up;frames 1");

        Assert.Equal(first, CameraPoints.playerDrawnObjects.Single());
        // The mesh is read before the mouse is released, so this shows release fills that same
        // mesh instance rather than replacing it.
        Assert.Same(mesh, first.GetComponent<MeshFilter>().mesh);
        Assert.Equal(5 * 12, mesh.vertices.Length);
        var collider = first.GetComponent<PolygonCollider2D>();
        Assert.True(collider.enabled && first.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(2 * 6 + 3, collider.points.Length);

        Game.Run("frames 3;mouse 200 500;" + Stroke);
        Assert.Equal(2, CameraPoints.playerDrawnObjects.Count);
        var second = CameraPoints.playerDrawnObjects[1];
        Assert.NotEqual(first, second);
        Assert.True(second.GetComponent<PolygonCollider2D>().enabled);
        // The second stroke starts 100 pixels lower than the first, so its collider points are
        // expected to differ.
        Assert.NotEqual(collider.points, second.GetComponent<PolygonCollider2D>().points);

        Game.Run("mouse 300 100;down;frames 1;mouse 360 100;frames 1;mouse 420 100;frames 1;up;frames 1");
        Assert.Equal(2, CameraPoints.playerDrawnObjects.Count);

        Game.Run("frames 200");
        // The stub's == treats a destroyed object as null, so this passes once the line is
        // destroyed; Assert.Null would test the reference itself, which is still set.
        Assert.True(first == null);
    }
}
