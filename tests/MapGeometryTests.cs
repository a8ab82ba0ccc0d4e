/*
 * Unit tests for the map geometry types, run without a window. CMapWall tests trace per-vertex
 * segment data, the vertex cap and the packet layout, both in a struct round trip and on the wire
 * to a loopback client. CMapShape tests build shapes around (1000,1000), with base sizes scaled by
 * ten into map units, and check hit tests, corner finding and resizing. CMapLight tests check
 * angles, which side of a wall casts a shadow, and the reach used to pick walls.
 */
using GardeRa;
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class CMapWallTests
{
    [Fact]
    public void AddPointSetsSegmentsNormalsAndBounds()
    {
        CMapWall wall = new CMapWall();
        wall.AddPoint(0, 0);
        wall.AddPoint(30, 40);
        wall.AddPoint(30, 0);

        CMapWallVertex first = (CMapWallVertex)wall.vertices[0];
        // Vertex 0 holds the segment to vertex 1: from (0,0) to (30,40) is 50 long, with unit
        // (30,40)/50.
        Assert.Equal(50f, first.segmentLength, 3);
        Assert.Equal(new PointF(0.6f, 0.8f), first.segmentUnit);
        // The normal is the unit turned a quarter turn, (−y, x): (−0.8, 0.6) from (0.6, 0.8).
        Assert.Equal(new PointF(-0.8f, 0.6f), first.segmentNormal);
        // The last vertex holds the closing segment back to vertex 0.
        CMapWallVertex last = (CMapWallVertex)wall.vertices[2];
        Assert.Equal(30f, last.segmentLength, 3);
        Assert.Equal(new PointF(-1f, 0f), last.segmentUnit);
        Assert.Equal(new Point(0, 0), wall.boundMin);
        // The bounds are the per-axis minimum and maximum over all vertices.
        Assert.Equal(new Point(30, 40), wall.boundMax);
        // A point added on the last one makes a zero-length segment there.
        wall.AddPoint(30, 0);
        Assert.Equal(0f, last.segmentLength);
        // The zero-length segment gets a zero unit rather than a division by zero.
        Assert.Equal(new PointF(0f, 0f), last.segmentUnit);
    }

    [Fact]
    public void AddPointStopsAt200Vertices()
    {
        CMapWall wall = new CMapWall();
        for (int i = 0; i < 200; i++)
            Assert.True(wall.AddPoint(i, i));
        // The 201st point is refused, and the vertex count stays at the cap.
        Assert.False(wall.AddPoint(500, 500));
        Assert.Equal(200, wall.vertices.Count);
    }

    [Fact]
    public unsafe void PacketRoundTripCarriesWallAndLength()
    {
        CMapWall wall = new CMapWall();
        wall.id = 7;
        wall.loop = true;
        wall.facingLeft = true;
        wall.type = defWallType.Shadow;
        wall.AddPoint(10, 20);
        wall.AddPoint(110, 20);
        wall.AddPoint(110, 220);

        Structs.strMsgWall packet = new GardeRa.Structs.strMsgWall();
        wall.PopulatePacket(&packet, true);
        // The packet length is a 36-byte header plus 8 bytes per vertex, so three vertices give
        // 60.
        Assert.Equal(36 + 8 * 3, packet.wallLen);

        CMapWall copy = new CMapWall();
        copy.PopulateWall(&packet);
        Assert.Equal(7, copy.id);
        // PopulateWall also marks the copy active.
        Assert.True(copy.loop && copy.facingLeft && copy.active);
        Assert.Equal(defWallType.Shadow, copy.type);
        Assert.Equal(new Point(110, 220), ((CMapWallVertex)copy.vertices[2]).point);
        // Segment data is rebuilt from the points: vertex 1 runs from (110,20) to (110,220), 200
        // long.
        Assert.Equal(200f, ((CMapWallVertex)copy.vertices[1]).segmentLength, 3);

        wall.PopulatePacket(&packet, false);
        // Without vertices only the 36-byte header is counted.
        Assert.Equal(36, packet.wallLen);
        copy.PopulateWall(&packet);
        // A packet with no vertices leaves the copy's three vertices in place.
        Assert.Equal(3, copy.vertices.Count);
    }

    [Fact]
    public unsafe void SendWritesWallLenBytesToEveryClient()
    {
        using (LoopbackClient client = new LoopbackClient(5))
        {
            CMapWall wall = new CMapWall();
            wall.AddPoint(1, 2);
            wall.AddPoint(3, 4);
            wall.Send(null, true);

            byte[] bytes = client.Receive();
            // Two vertices give 36 + 8 × 2 = 52 bytes.
            Assert.Equal(52, bytes.Length);
            Assert.Equal((int)defMsgActions.eWall, BitConverter.ToInt32(bytes, 4));
            // Vertices follow the header as X,Y ints: (1,2) fills bytes 36 to 43, so byte 44
            // starts the second vertex's X, 3.
            Assert.Equal(3, BitConverter.ToInt32(bytes, 44));
        }
    }
}

public class CMapShapeTests
{
    static CMapShape Shape(defShapeType p_type, int p_angle10, int p_width, int p_height)
    {
        CMapShape shape = new CMapShape();
        shape.type = p_type;
        shape.angle10 = p_angle10;
        shape.centerX = 1000;
        shape.centerY = 1000;
        shape.baseWidth = p_width;
        shape.baseHeight = p_height;
        shape.CalculatePath();
        return shape;
    }

    [Fact]
    public void PointInsideRotatedRectangle()
    {
        // 1000 long and 200 wide, turned 45 degrees.
        CMapShape shape = Shape(defShapeType.stRectangle, 450, 100, 20);
        // angle10 450 is 45 degrees, and (+300,+300) lies along the long axis, about 424 out,
        // within the 500 half length.
        Assert.True(shape.PointInside(1000 + 300, 1000 + 300));
        Assert.True(shape.PointInside(1000 - 300, 1000 - 300));
        // Inside the bounds, off the rotated box.
        Assert.True(shape.PointInBounds(1000 + 300, 1000 - 300));
        // (+300,−300) is about 424 off the long axis, beyond the 100 half width.
        Assert.False(shape.PointInside(1000 + 300, 1000 - 300));
    }

    [Fact]
    public void PointInsideEllipse()
    {
        CMapShape shape = Shape(defShapeType.stEllipse, 0, 100, 50);
        // The semi-axes are 500 and 250, so 480 and 240 fall inside and 520 outside.
        Assert.True(shape.PointInside(1000 + 480, 1000));
        Assert.True(shape.PointInside(1000, 1000 - 240));
        // (400,200) gives (400/500)² + (200/250)² = 1.28, over 1, so it is outside though inside
        // each axis on its own.
        Assert.False(shape.PointInside(1000 + 400, 1000 + 200));
        Assert.False(shape.PointInside(1000 + 520, 1000));
    }

    [Fact]
    public void FindCornerPointIsACornerOfTheOutline()
    {
        CMapShape shape = Shape(defShapeType.stRectangle, 300, 80, 40);
        shape.hScale = 1.5f;
        // The path is recalculated after hScale changes, so FindCornerPoint sees the scaled
        // outline.
        shape.CalculatePath();
        // Each point lies near one corner of the 30-degree outline, and whichever corner is found
        // must be on the path.
        foreach (Point near in new[] { new Point(1700, 1400), new Point(300, 600), new Point(1400, 500), new Point(500, 1500) })
            Assert.Contains(shape.FindCornerPoint(near.X, near.Y), shape.pathPoints);
    }

    [Fact]
    public void ResizeFromPointScalesAndClamps()
    {
        CMapShape shape = Shape(defShapeType.stRectangle, 0, 100, 40);
        // The half sizes are 500 and 200, so a point 2000 across and 400 up gives scales 2000/500
        // = 4 and 400/200 = 2.
        shape.ResizeFromPoint(1000 + 2000, 1000 - 400);
        Assert.Equal(4f, shape.hScale, 4);
        Assert.Equal(2f, shape.vScale, 4);
        Assert.Equal(new Point(3000, 600), shape.FindCornerPoint(3000, 600));
        // At the center both distances clamp to 10.
        shape.ResizeFromPoint(1000, 1000);
        // 10/500 = 0.02 and 10/200 = 0.05.
        Assert.Equal(0.02f, shape.hScale, 4);
        Assert.Equal(0.05f, shape.vScale, 4);
    }

    [Fact]
    public unsafe void ResizeAspectClampsWidthThenHeight()
    {
        CMapShape shape = Shape(defShapeType.stRectangle, 0, 10, 10);
        shape.vScale = 2;
        float value = 1;
        // value is read and written through the pointer; here it comes back raised from 1 to 2,
        // and the scales keep their 1:2 ratio.
        shape.ResizeAspect(&value);
        Assert.Equal(2f, value);
        Assert.Equal(0.2f, shape.hScale, 4);
        Assert.Equal(0.4f, shape.vScale, 4);

        shape.hScale = 2;
        shape.vScale = 1;
        value = 3;
        // Here value stays 3, and the 2:1 ratio is kept while both scales shrink.
        shape.ResizeAspect(&value);
        Assert.Equal(3f, value);
        Assert.Equal(0.4f, shape.hScale, 4);
        Assert.Equal(0.2f, shape.vScale, 4);
    }
}

public class CMapLightTests
{
    static CMapWall VerticalWall(bool p_facingLeft)
    {
        CMapWall wall = new CMapWall();
        // The wall runs down x = 100 from y −100 to 100, to the right of a light left at the
        // origin.
        wall.AddPoint(100, -100);
        wall.AddPoint(100, 100);
        wall.facingLeft = p_facingLeft;
        return wall;
    }

    static CMapLight Torch()
    {
        CMapLight light = new CMapLight();
        light.type = defLightType.eFull;
        light.radius = 20;
        light.on = true;
        return light;
    }

    [Fact]
    public void GetAngleCoversAllQuadrants()
    {
        CMapLight light = new CMapLight();
        // Angles are degrees in [0, 360), counted from +x toward +y.
        Assert.Equal(90f, light.GetAngle(0, 5));
        Assert.Equal(270f, light.GetAngle(0, -5));
        Assert.Equal(180f, light.GetAngle(-1, 0), 3);
        Assert.Equal(45f, light.GetAngle(1, 1), 3);
        Assert.Equal(315f, light.GetAngle(1, -1), 3);
        Assert.Equal(225f, light.GetAngle(-1, -1), 3);
    }

    [Fact]
    public void CalculateShadowsCastsOnlyFromTheFacingSide()
    {
        CMapLight light = Torch();
        light.CalculateShadows(new System.Collections.ArrayList { VerticalWall(false) }, 10f, defAmbientLightType.eNone);
        Assert.Single(light.lightShadowPaths);
        CShape shadow = (CShape)light.lightShadowPaths[0];
        // The wall's two points, then the far edge of the shadow beyond them.
        Assert.Equal(new PointF(100, -100), (PointF)shadow.points[0]);
        // The far edge lies past the wall, beyond x = 100.
        Assert.True(shadow.maxBounds.X > 100);

        light.CalculateShadows(new System.Collections.ArrayList { VerticalWall(true) }, 10f, defAmbientLightType.eNone);
        // The lists are rebuilt on each call, so the shadow from the first call is gone.
        Assert.Empty(light.lightShadowPaths);
        Assert.Empty(light.shadowDarknessPaths);
    }

    [Fact]
    public void InWallBoundsUsesTheReachOfTheLight()
    {
        CMapLight light = Torch();
        CMapWall wall = new CMapWall();
        wall.AddPoint(500, 0);
        wall.AddPoint(600, 0);
        // Reach 400 for the light, 800 for its shadow.
        Assert.False(light.InWallBounds(wall, 10f, false));
        Assert.True(light.InWallBounds(wall, 10f, true));
        light.type = defLightType.eDarkvision;
        // A darkvision light is expected not to reach the wall, even for shadows.
        Assert.False(light.InWallBounds(wall, 10f, true));
    }
}
