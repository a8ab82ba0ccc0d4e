/*
 * Holds the map's shapes, info boxes, grid settings and walls. Each has in-memory geometry and a
 * key=value text form, and each Write must stay in step with its matching Read. Shapes and walls
 * also have a fixed-layout packet filled through unsafe pointers. A shape's outline comes from its
 * center, base size, scales and angle10 through CalculatePath, which fills pathPoints and the
 * bounds that the hit tests read; the resize, move, read and packet methods here all end by
 * calling it. A wall keeps a list of vertices, and each vertex holds the unit, normal and length
 * of the segment to the next one, the last closing back to the first; AddPoint and
 * SetVertexCoordinate keep these in step. The static id counters are raised to cover the ids that
 * Read loads.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;


public partial class CMapShape
{
    /// <summary>
    /// Identifies the shape in packets and in the saved text; Read raises nextShapeID past it so
    /// new shapes do not reuse a loaded id.
    /// </summary>
    public int id;
    /// <summary>
    /// Chooses how CalculatePath builds the outline and whether PointInside and FindCornerPoint act
    /// at all; Read and PopulateShape cast it from an int.
    /// </summary>
    public defShapeType type;
    public string name;
    public bool locked;
    public bool aboveGrid;
    public bool border;
    public System.Drawing.Color borderColor;
    public int borderWidth;
    public bool fill;
    public bool useImage;
    public System.Drawing.Color fillColor;
    public CFileItem fileItemRef;
    /// <summary>
    /// Holds Point values: map coordinates for polygons and polylines, and offsets from the center
    /// in base units for freehand shapes; CalculatePath does not read it for rectangles or
    /// ellipses.
    /// </summary>
    public ArrayList points;
    /// <summary>
    /// Box around pathPoints, inclusive at both ends as PointInBounds tests it; CalculatePath sets
    /// it, so it matches the outline as of the last call.
    /// </summary>
    public System.Drawing.Point minBounds;
    public System.Drawing.Point maxBounds;
    /// <summary>
    /// For a polyline, decides whether PointInside treats it as a closed area; an open polyline is
    /// never hit.
    /// </summary>
    public bool loop;
    /// <summary>
    /// Rotation in tenths of a degree: the code divides by 10 before converting to radians, so 450
    /// is 45 degrees.
    /// </summary>
    public int angle10;
    /// <summary>
    /// Multiplier on half the base size: a side lies 10*hScale*baseWidth/2 map units from the
    /// center, so one base unit is ten map units at scale 1.
    /// </summary>
    public float hScale;
    public float vScale;
    public int baseWidth;			// Width of the shape at full-zoom
    public int baseHeight;			// Height of the shape at full-zoom
    public int centerX;				// X coordinate of the center of the box's bounding rectangle
    public int centerY;				// Y coordinate of the center of the box's bounding rectangle
    /// <summary>
    /// Starts at 100; it is sent and saved as an int with no range check here.
    /// </summary>
    public int transparency;
    public int oldTransparency;
    // Used to help in scaling
    public int oldAngle10;
    public float oldHScale;
    public float oldVScale;
    public int oldCenterX;
    public int oldCenterY;
    public bool highlighted;
    public bool selected;
    public bool flipImageH;
    public bool flipImageV;
    public System.Drawing.TextureBrush brush;
    public defShadowMode shadowMode;
    public int shadowIntensity;
    public float shadowRadius;
    public int shadowOffsetX;
    public int shadowOffsetY;
    public int textureAngle10;
    public int textureOffsetX;
    public int textureOffsetY;
    public float textureScaleH;
    public float textureScaleV;
    public int currentVertexIndex;
    public string imageFileName;
    public string imageFileDate;
    public int imageFileSize;
    public int imageFileType;
    public bool showAxes;
    public System.Drawing.Point[] pathPoints = new System.Drawing.Point[0];	// The outline CalculatePath builds, in map coordinates

    /// <summary>
    /// Static, so one counter serves every shape; Read lifts it past each loaded id.
    /// </summary>
    public static int nextShapeID = 0;

    public CMapShape()
    {
        points = new ArrayList();
        loop = false;
        fileItemRef = null;
        name = "";
        border = false;
        borderColor = System.Drawing.Color.Black;
        fill = false;
        useImage = false;
        fillColor = System.Drawing.Color.White;
        angle10 = 0;
        hScale = 1.0f;
        vScale = 1.0f;
        brush = null;
        transparency = 100;
        highlighted = false;
        selected = false;
        locked = false;
        aboveGrid = false;
        flipImageH = false;
        flipImageV = false;
        shadowMode = defShadowMode.smNone;
        shadowIntensity = 50;
        shadowRadius = 4f;
        shadowOffsetX = 20;
        shadowOffsetY = 20;
        textureAngle10 = 0;
        textureOffsetX = 0;
        textureOffsetY = 0;
        textureScaleH = 1f;
        textureScaleV = 1f;
        currentVertexIndex = -1;
        imageFileName = "";
        imageFileDate = "";
        imageFileSize = 0;
        imageFileType = 0;
        showAxes = false;
    }

	/// <summary>
	/// Calls the full Send with an insert-after id of -1.
	/// </summary>
	unsafe public void Send(CClientInfo* p_client,bool p_sendVertices, bool p_add)
    {
        this.Send(p_client, p_sendVertices, p_add, -1);
    }

	/// <summary>
	/// Inclusive box test on minBounds and maxBounds; it is cheaper than PointInsidePath and runs
	/// before it. With bounds (0,0)-(10,10), the point (10,5) passes and (11,5) fails.
	/// </summary>
	public bool PointInBounds(int p_x, int p_y)
    {
		if(p_x<minBounds.X)
			return false;
		if(p_y<minBounds.Y)
			return false;
		if(p_x>maxBounds.X)
			return false;
		if(p_y>maxBounds.Y)
			return false;
		return true;
    }

	/// <summary>
	/// Rectangles, ellipses, polygons, freehand shapes and looped polylines are tested as filled
	/// areas; open polylines and any other type always return false.
	/// </summary>
	public bool PointInside(int p_x, int p_y)
    {
		switch(type)
		{
			case defShapeType.stRectangle:
			case defShapeType.stEllipse:
			case defShapeType.stPolygon:
			case defShapeType.stFreehand:
				if(!PointInBounds(p_x,p_y))
					return false;
				return PointInsidePath(p_x,p_y);
			case defShapeType.stPolyline:
				if(loop)
				{
					if(!PointInBounds(p_x,p_y))
						return false;
					return PointInsidePath(p_x,p_y);
				}
				else
					return false;
			default:
				return false;
		}
    }

	/// <summary>
	/// Tells whether the segment crosses the vertical ray from the point toward larger y, and
	/// PointInsidePath counts these crossings. Example: the point (5,5) and the segment
	/// (0,0)-(10,10) give slope 1, intercept 0 and y 5 at x 5, which is not above the point, so it
	/// counts.
	/// </summary>
	bool SegmentIntersect(int p_x, int p_y, int p_x0, int p_y0, int p_x1, int p_y1)
    {
		float m;	// Slope
		float b;	// Y-intercept
		// A vertical segment is skipped: the ray would run along it rather than across it, and the
		// slope below would divide by zero.
		if(p_x0==p_x1)
			return false;			// No intersection, vertical line
		// Each segment spans a half-open x range, with its lower end included and its upper end
		// excluded whichever way it runs. A ray through a vertex where the outline passes straight
		// on is therefore counted once, and at a turning vertex zero or two times, which leaves
		// the odd/even result right.
		if(p_x0<p_x1)
		{
			if(p_x0>p_x)
				return false;		// No intersection, line is too far right
			if(p_x1<=p_x)
				return false;		// No intersection, line is too far left
		}
		else
		{
			if(p_x1>p_x)
				return false;		// No intersection, line is too far right
			if(p_x0<=p_x)
				return false;		// No intersection, line is too far left
		}
		// Both ends have a smaller y than the point, so they lie above it on screen and the
		// segment misses the downward ray.
		if((p_y0<p_y) && (p_y1<p_y))
			return false;			// No intersection, segment higher than mouse position
		// Both ends lie at or below the point, so within its x range the segment must cross the
		// ray and no slope is needed.
		if((p_y0>=p_y) && (p_y1>=p_y))
			return true;			// Intersection, segment lower than mouse position
		// Otherwise the ends straddle the point's y, and the line's y at p_x decides; a tie counts
		// as a crossing.
		m=(float)((float)(p_y1-p_y0))/(float)((float)(p_x1-p_x0));
		b=(float)((float)p_y0-(float)m*(float)p_x0);
		if((float)((float)m*p_x+b)>=(float)p_y)
			return true;			// Intersection, y-coord is lower
		else
			return false;			// No intersection, y-coord is higher
    }

	/// <summary>
	/// Returns the corner of the shape's rotated box that lies in the same quadrant as the point
	/// around the center, for rectangles, ellipses and freehand shapes; other types get (0,0).
	/// Example: angle 0, center (100,100), base 4 by 2, scales 1 and the point (150,50) give the
	/// corner (120,90).
	/// </summary>
	public System.Drawing.Point FindCornerPoint(int p_x, int p_y)
    {
        System.Drawing.Point corner;
		float cos;
		float sin;
		System.Drawing.PointF vecH;
		System.Drawing.PointF vecV;
		System.Drawing.Point temp;
		float dotH;
		float dotV;

        corner = new System.Drawing.Point();

        corner.X = 0;
        corner.Y = 0;

		switch(type)
		{
			case defShapeType.stRectangle:
			case defShapeType.stEllipse:
			case defShapeType.stFreehand:
				cos=(float)System.Math.Cos((((float)angle10/10)*System.Math.PI/180));
				sin=(float)System.Math.Sin((((float)angle10/10)*System.Math.PI/180));
				vecH=new PointF(cos,sin);
				// vecH is the shape's width axis and vecV its height axis; at angle 0 they are
				// (1,0) and (0,-1), so vecV points up the screen.
				vecV=new PointF(sin,-cos);
				temp=new Point(p_x-centerX,p_y-centerY);
				dotH=(float)((float)temp.X*vecH.X+(float)temp.Y*vecH.Y);
				dotV=(float)((float)temp.X*vecV.X+(float)temp.Y*vecV.Y);
				// Each axis is flipped to face the point, which picks the quadrant.
				if(dotH<0)
				{
					vecH.X=-vecH.X;
					vecH.Y=-vecH.Y;
				}
				if(dotV<0)
				{
					vecV.X=-vecV.X;
					vecV.Y=-vecV.Y;
				}
				switch(type)
				{
					case defShapeType.stRectangle:
					case defShapeType.stEllipse:
					case defShapeType.stFreehand:
						// Each term is cast to int on its own, truncating toward zero, and
						// CalculatePath repeats the same casts so its rectangle corners match this
						// result exactly.
						corner.X = (int)((int)centerX+(int)(10*vecH.X*hScale*(float)((float)baseWidth/2))+(int)(10*vecV.X*vScale*(float)((float)baseHeight/2)));
						corner.Y = (int)((int)centerY+(int)(10*vecH.Y*hScale*(float)((float)baseWidth/2))+(int)(10*vecV.Y*vScale*(float)((float)baseHeight/2)));
						break;
				}
				break;
		}
        return(corner);
    }

	/// <summary>
	/// Sets the scales so that the point's distance from the center along each rotated axis becomes
	/// the half-size, which makes the dragged corner follow the point. Example: baseWidth 4 and a
	/// distance of 60 along the width axis give hScale 60/10/2 = 3.
	/// </summary>
	public void ResizeFromPoint(int p_x, int p_y)
    {
		float dotH;
		float dotV;
		float cos;
		float sin;
		System.Drawing.PointF vecH;
		System.Drawing.PointF vecV;
		System.Drawing.Point temp;
		cos=(float)System.Math.Cos((((float)angle10/10)*System.Math.PI/180));
		sin=(float)System.Math.Sin((((float)angle10/10)*System.Math.PI/180));
		vecH=new PointF(cos,sin);
		vecV=new PointF(sin,-cos);
		temp=new Point(p_x-centerX,p_y-centerY);
		dotH=(float)((float)temp.X*vecH.X+(float)temp.Y*vecH.Y);
		dotV=(float)((float)temp.X*vecV.X+(float)temp.Y*vecV.Y);
		switch(type)
		{
			case defShapeType.stRectangle:
			case defShapeType.stEllipse:
			case defShapeType.stFreehand:
				dotH=Math.Abs(dotH);
				dotV=Math.Abs(dotV);
				// Distances below 10 are raised to 10, so each half-size stays at least ten map
				// units, one base unit, and cannot reach zero.
				if(dotH<10)
					dotH=10;
				if(dotV<10)
					dotV=10;
				hScale=(float)((float)dotH/(float)10/((float)((float)baseWidth/2)));
				vScale=(float)((float)dotV/(float)10/((float)((float)baseHeight/2)));
				break;
		}
		// Other types keep their scales but still get their outline rebuilt.
		CalculatePath();
    }

	/// <summary>
	/// Scales the shape to the width in *p_value, measured as hScale*baseWidth, while keeping the
	/// ratio of vScale to hScale. A width whose half is under one base unit is raised to one and
	/// written back: with baseWidth 8, an input of 1 becomes hScale 0.25 and *p_value 2.
	/// </summary>
	unsafe public void ResizeAspect(float* p_value)
    {
		float newHScale;
		float newVScale;
		switch(type)
		{
			case defShapeType.stRectangle:
			case defShapeType.stEllipse:
			case defShapeType.stFreehand:
				newHScale=(float)((float)(*p_value)/(float)baseWidth);
				if((float)((float)newHScale*baseWidth/(float)2)<1)
				{
					newHScale=(float)((float)1/(float)((float)baseWidth/(float)2));
					*(p_value)=(float)((float)newHScale*(float)baseWidth);
				}
				// Keeps the aspect ratio: hScale 2 and vScale 1 with a new hScale of 4 give a new
				// vScale of 2.
				newVScale=(float)((float)vScale/(float)hScale*(float)newHScale);
				// If that leaves the half-height under one base unit, the height is raised to one
				// and the width is recomputed from the ratio; *p_value is not rewritten in this
				// case.
				if((float)((float)newVScale*(float)baseHeight/(float)2)<1)
				{
					newVScale=(float)((float)1/(float)((float)baseHeight/(float)2));
					newHScale=(float)((float)hScale/(float)vScale*(float)newVScale);
				}
				hScale=newHScale;
				vScale=newVScale;
				break;
		}
		CalculatePath();
    }

	/// <summary>
	/// Rebuilds the outline on the axes FindCornerPoint uses: a rectangle's corners are the ones
	/// FindCornerPoint returns, an ellipse is flattened on the same axes, freehand points are
	/// offsets from the center in base units, and polygon and polyline points are map
	/// coordinates. The bounds enclose the outline.
	/// </summary>
	public void CalculatePath()
    {
		float cos=(float)System.Math.Cos((((float)angle10/10)*System.Math.PI/180));
		float sin=(float)System.Math.Sin((((float)angle10/10)*System.Math.PI/180));
		System.Drawing.PointF vecH=new PointF(cos,sin);
		System.Drawing.PointF vecV=new PointF(sin,-cos);
		// Distance from the center to each side in map units, the same amounts FindCornerPoint
		// adds.
		float halfH=10*hScale*(float)((float)baseWidth/2);
		float halfV=10*vScale*(float)((float)baseHeight/2);
		ArrayList outline=new ArrayList();
		switch(type)
		{
			case defShapeType.stRectangle:
				// Same sums and casts as FindCornerPoint, one corner per quadrant.
				foreach(int[] sign in new int[][] { new int[] {1,1}, new int[] {1,-1}, new int[] {-1,-1}, new int[] {-1,1} })
				{
					// The sign pairs run round the box, so consecutive corners share a side, and
					// the closing edge that PointInsidePath adds joins the last corner to the
					// first.
					outline.Add(new Point(
						(int)((int)centerX+(int)(10*(sign[0]*vecH.X)*hScale*(float)((float)baseWidth/2))+(int)(10*(sign[1]*vecV.X)*vScale*(float)((float)baseHeight/2))),
						(int)((int)centerY+(int)(10*(sign[0]*vecH.Y)*hScale*(float)((float)baseWidth/2))+(int)(10*(sign[1]*vecV.Y)*vScale*(float)((float)baseHeight/2)))));
				}
				break;
			case defShapeType.stEllipse:
				// Uses 36 points, one every 10 degrees of the parameter t (PI/18 radians), so the
				// outline is a polygon close to the ellipse.
				for(int step=0;step<36;step++)
				{
					double t=step*System.Math.PI/18;
					float h=(float)(halfH*System.Math.Cos(t));
					float v=(float)(halfV*System.Math.Sin(t));
					// At t=0 the point lies halfH along vecH from the center, and a quarter turn
					// later it lies halfV along vecV.
					outline.Add(new Point((int)(centerX+h*vecH.X+v*vecV.X),(int)(centerY+h*vecH.Y+v*vecV.Y)));
				}
				break;
			case defShapeType.stFreehand:
				// A positive y offset is down the screen, against vecV.
				foreach(Point offset in points)
				{
					float h=10*hScale*offset.X;
					// Example: angle 0, scales 1 and the offset (2,3) give h 20 and v -30, and
					// since vecV is (0,-1) the point lands at (centerX+20, centerY+30).
					float v=-10*vScale*offset.Y;
					outline.Add(new Point((int)(centerX+h*vecH.X+v*vecV.X),(int)(centerY+h*vecH.Y+v*vecV.Y)));
				}
				break;
			default:
				// Polygons, polylines and any other type use their points as stored, already in
				// map coordinates.
				outline.AddRange(points);
				break;
		}
		pathPoints=(Point[])outline.ToArray(typeof(Point));
		// The first point seeds both bounds; with no points the loop never runs and the bounds
		// keep their previous values.
		for(int i=0;i<pathPoints.Length;i++)
		{
			if(i==0)
			{
				minBounds=pathPoints[0];
				maxBounds=pathPoints[0];
			}
			minBounds.X=System.Math.Min(minBounds.X,pathPoints[i].X);
			minBounds.Y=System.Math.Min(minBounds.Y,pathPoints[i].Y);
			maxBounds.X=System.Math.Max(maxBounds.X,pathPoints[i].X);
			maxBounds.Y=System.Math.Max(maxBounds.Y,pathPoints[i].Y);
		}
    }

	/// <summary>
	/// Odd/even count of the outline's edges crossed below the point, the closing edge included.
	/// </summary>
	public bool PointInsidePath(int p_x, int p_y)
    {
		// An empty outline returns false, and a single point forms a vertical zero-length edge
		// that never counts.
		bool inside=false;
		for(int i=0;i<pathPoints.Length;i++)
		{
			Point p0=pathPoints[i];
			// The modulo wraps the last point back to the first, which closes the outline even for
			// an open polyline's points.
			Point p1=pathPoints[(i+1)%pathPoints.Length];
			if(SegmentIntersect(p_x,p_y,p0.X,p0.Y,p1.X,p1.Y))
				inside=!inside;
		}
		return inside;
    }

	/// <summary>
	/// Moves the shape by an offset in map units. Polygon and polyline points are absolute, so each
	/// is shifted; freehand points are offsets from the center and move with it unchanged.
	/// </summary>
	public void AdjustCoords(int p_X10, int p_Y10)
    {
		centerX+=p_X10;
		centerY+=p_Y10;
		if(type==defShapeType.stPolygon || type==defShapeType.stPolyline)
		{
			for(int i=0;i<points.Count;i++)
			{
				Point point=(Point)points[i];
				points[i]=new Point(point.X+p_X10,point.Y+p_Y10);
			}
		}
		// The outline and bounds depend on the center and the points, so they are rebuilt after
		// the move.
		CalculatePath();
    }

	/// <summary>
	/// Sends what a receiver needs to rebuild the shape, its points when p_sendVertices, placed
	/// after the shape p_insertAfterID (-1: none).
	/// </summary>
	unsafe public void Send(CClientInfo* p_client, bool p_sendVertices, bool p_add, int p_insertAfterID)
    {
		Structs.strMsgShape packet=new Structs.strMsgShape();
		packet.msgType=defMsgActions.eShape;
		packet.id=id;
		packet.type=type;
		packet.insertAfterID=p_insertAfterID;
		packet.add=p_add;
		packet.border=border;
		packet.borderColor=borderColor.ToArgb();
		packet.borderWidth=borderWidth;
		packet.fill=fill;
		packet.fillColor=fillColor.ToArgb();
		packet.useImage=useImage;
		packet.aboveGrid=aboveGrid;
		packet.loop=loop;
		packet.locked=locked;
		packet.angle10=angle10;
		packet.hScale=hScale;
		packet.vScale=vScale;
		packet.baseWidth=baseWidth;
		packet.baseHeight=baseHeight;
		packet.centerX=centerX;
		packet.centerY=centerY;
		packet.transparency=transparency;
		if(fileItemRef!=null)
		{
			GardeRa.Tools.CopyStringToCharArray(packet.fileName,fileItemRef.filename);
			GardeRa.Tools.CopyStringToCharArray(packet.fileDate,fileItemRef.date);
			packet.fileSize=fileItemRef.size;
		}
		// -1 marks a packet without vertices, and PopulateShape then keeps the receiver's current
		// points.
		packet.numPoints=-1;
		if(p_sendVertices)
		{
			// At most 500 points go out; any beyond that are left out of the packet.
			packet.numPoints=System.Math.Min(points.Count,500);
			for(int i=0;i<packet.numPoints;i++)
			{
				// Points are stored interleaved, X at even and Y at odd positions.
				packet.points[i*2]=((Point)points[i]).X;
				packet.points[i*2+1]=((Point)points[i]).Y;
			}
		}
		// The length is 404 bytes of fixed fields plus 8 per point, two ints each: three points
		// give 428, and a packet without vertices 404.
		packet.length=404+8*System.Math.Max(packet.numPoints,0);
		Module1.Send(p_client,&packet,packet.length);
    }

	/// <summary>
	/// Writes what the map builder and frmShape set, its texture by the registry's filename, size
	/// and date, and its points, then "shapeEnd=" last.
	/// </summary>
	public void Write(StreamWriter p_writer)
    {
		// Booleans are written through bool's ToString as True or False, which is what Read
		// compares against.
		p_writer.WriteLine("shapeID="+id);
		p_writer.WriteLine("type="+(int)type);
		p_writer.WriteLine("centerX="+centerX);
		p_writer.WriteLine("centerY="+centerY);
		p_writer.WriteLine("baseWidth="+baseWidth);
		p_writer.WriteLine("baseHeight="+baseHeight);
		p_writer.WriteLine("angle10="+angle10);
		// Scales use the invariant culture so the decimal separator does not follow the user's
		// locale.
		p_writer.WriteLine("hScale="+hScale.ToString(System.Globalization.CultureInfo.InvariantCulture));
		p_writer.WriteLine("vScale="+vScale.ToString(System.Globalization.CultureInfo.InvariantCulture));
		p_writer.WriteLine("loop="+loop);
		p_writer.WriteLine("border="+border);
		// Colors are saved as one signed ARGB int and restored by Color.FromArgb.
		p_writer.WriteLine("borderColor="+borderColor.ToArgb());
		p_writer.WriteLine("borderWidth="+borderWidth);
		p_writer.WriteLine("fill="+fill);
		p_writer.WriteLine("fillColor="+fillColor.ToArgb());
		p_writer.WriteLine("useImage="+useImage);
		// The texture is written only when a file is attached, so Read leaves its texture empty
		// otherwise.
		if(fileItemRef!=null)
		{
			p_writer.WriteLine("texture="+fileItemRef.filename);
			p_writer.WriteLine("textureSize="+fileItemRef.size);
			p_writer.WriteLine("textureDate="+fileItemRef.date);
		}
		p_writer.WriteLine("transparency="+transparency);
		p_writer.WriteLine("aboveGrid="+aboveGrid);
		// The count comes first because Read takes exactly that many following lines as points.
		p_writer.WriteLine("points="+points.Count);
		foreach(Point point in points)
		{
			p_writer.WriteLine("point="+point.X+","+point.Y);
		}
		p_writer.WriteLine("shapeEnd=");
    }

	/// <summary>
	/// Reads what Write wrote, up to "shapeEnd=", and builds the outline; nextShapeID is kept past
	/// the id.
	/// </summary>
	public void Read(StreamReader p_reader, CFileRegistry p_fileRegistry, string p_campaignName)
    {
		string line,key,value;
		string texture="";
		int textureSize=0;
		string textureDate="";

		// Stops at the end marker or at the end of the stream, so a cut-off file yields a partly
		// read shape.
		while((line=p_reader.ReadLine())!=null && line!="shapeEnd=")
		{
			// The key runs to the first '=', so values may contain '='; a line with no '=' makes
			// Substring throw.
			key=line.Substring(0,line.IndexOf('='));
			value=line.Substring(key.Length+1);
			// Unknown keys fall through the switch and are ignored.
			switch(key)
			{
				case "shapeID": id=Convert.ToInt32(value); break;
				case "type": type=(defShapeType)Convert.ToInt32(value); break;
				case "centerX": centerX=Convert.ToInt32(value); break;
				case "centerY": centerY=Convert.ToInt32(value); break;
				case "baseWidth": baseWidth=Convert.ToInt32(value); break;
				case "baseHeight": baseHeight=Convert.ToInt32(value); break;
				case "angle10": angle10=Convert.ToInt32(value); break;
				case "hScale": hScale=GardeRa.Tools.ToSingle(value); break;
				case "vScale": vScale=GardeRa.Tools.ToSingle(value); break;
				// Only the exact text True sets a flag; anything else clears it.
				case "loop": loop=value=="True"; break;
				case "border": border=value=="True"; break;
				case "borderColor": borderColor=Color.FromArgb(Convert.ToInt32(value)); break;
				case "borderWidth": borderWidth=Convert.ToInt32(value); break;
				case "fill": fill=value=="True"; break;
				case "fillColor": fillColor=Color.FromArgb(Convert.ToInt32(value)); break;
				case "useImage": useImage=value=="True"; break;
				// The texture fields are collected and registered once after the loop, whatever
				// order they came in.
				case "texture": texture=value; break;
				case "textureSize": textureSize=Convert.ToInt32(value); break;
				case "textureDate": textureDate=value; break;
				case "transparency": transparency=Convert.ToInt32(value); break;
				case "aboveGrid": aboveGrid=value=="True"; break;
				// The next lines are read straight from the stream, each with its prefix cut off,
				// and appended to points.
				case "points":
					for(int i=Convert.ToInt32(value);i>0;i--)
					{
						string[] xy=p_reader.ReadLine().Substring("point=".Length).Split(',');
						points.Add(new Point(Convert.ToInt32(xy[0]),Convert.ToInt32(xy[1])));
					}
					break;
			}
		}
		// Without a texture line, fileItemRef is not touched.
		if(texture!="")
		{
			fileItemRef=p_fileRegistry.InsertFileItem(texture,textureSize,textureDate,defFileType.Image,p_campaignName);
		}
		nextShapeID=Math.Max(nextShapeID,id+1);
		CalculatePath();
    }

	/// <summary>
	/// Takes the shape from a packet Send filled; its texture is registered in p_fileRegistry.
	/// </summary>
	unsafe public void PopulateShape(Structs.strMsgShape* p_packet, CFileRegistry p_fileRegistry, string p_campaignName)
    {
		id=p_packet->id;
		type=p_packet->type;
		border=p_packet->border;
		borderColor=System.Drawing.Color.FromArgb(p_packet->borderColor);
		borderWidth=p_packet->borderWidth;
		fill=p_packet->fill;
		fillColor=System.Drawing.Color.FromArgb(p_packet->fillColor);
		useImage=p_packet->useImage;
		aboveGrid=p_packet->aboveGrid;
		loop=p_packet->loop;
		locked=p_packet->locked;
		angle10=p_packet->angle10;
		hScale=p_packet->hScale;
		vScale=p_packet->vScale;
		baseWidth=p_packet->baseWidth;
		baseHeight=p_packet->baseHeight;
		centerX=p_packet->centerX;
		centerY=p_packet->centerY;
		transparency=p_packet->transparency;
		fileItemRef=null;
		// A non-empty file name attaches the texture through the registry; otherwise the shape is
		// left with no texture reference.
		if(GardeRa.Module1.strlen(p_packet->fileName)>0)
		{
			fileItemRef=p_fileRegistry.InsertFileItem(new string(p_packet->fileName),p_packet->fileSize,new string(p_packet->fileDate),defFileType.Image,p_campaignName);
		}
		// The texture brush is cleared along with the new file reference.
		brush=null;
		// A count of -1 leaves the current points in place; zero or more replaces them, so 0
		// empties the list.
		if(p_packet->numPoints>=0)
		{
			points.Clear();
			for(int i=0;i<p_packet->numPoints;i++)
			{
				points.Add(new Point(p_packet->points[i*2],p_packet->points[i*2+1]));
			}
		}
		CalculatePath();
    }
};

/// <summary>
/// A named map point with a playerContent text and a GMContent text, saved as multi-line blocks.
/// </summary>
public class CMapInfoBox
{
    public string name;
    public string playerContent;
    public string GMContent;
    public int x;
    public int y;
    public int id;

    public bool highlighted;

    /// <summary>
    /// Static, so one counter serves every info box.
    /// </summary>
    public static int nextInfoBoxID = 0;

    public CMapInfoBox()
    {
        name = "";
        playerContent = "";
        GMContent = "";
        x = 0;
        y = 0;
        id = 0;
        highlighted = false;
    }

	/// <summary>
	/// Shifts the box by an offset in map units.
	/// </summary>
	public void AdjustCoords(int p_X10, int p_Y10)
    {
		x+=p_X10;
		y+=p_Y10;
    }

	/// <summary>
	/// Writes the name, place and both texts, each text as "key=N" before its N lines, then
	/// "infoBoxEnd=" last.
	/// </summary>
	public void Write(StreamWriter p_writer)
    {
		p_writer.WriteLine("infoBoxID="+id);
		p_writer.WriteLine("name="+name);
		p_writer.WriteLine("x="+x);
		p_writer.WriteLine("y="+y);
		WriteText(p_writer,"playerContent",playerContent);
		WriteText(p_writer,"GMContent",GMContent);
		p_writer.WriteLine("infoBoxEnd=");
    }

	/// <summary>
	/// Splits on CRLF or LF and writes the line count before the lines: "a\r\nb" gives
	/// "playerContent=2", "line=a" and "line=b", and empty text still writes one empty line.
	/// </summary>
	static void WriteText(StreamWriter p_writer, string p_key, string p_text)
    {
		string[] lines=p_text.Split(new string[] {"\r\n","\n"},StringSplitOptions.None);
		p_writer.WriteLine(p_key+"="+lines.Length);
		foreach(string line in lines)
		{
			p_writer.WriteLine("line="+line);
		}
    }

	/// <summary>
	/// Reads what Write wrote, up to "infoBoxEnd="; nextInfoBoxID is kept at or past the id.
	/// </summary>
	public void Read(StreamReader p_reader)
    {
		string line,key,value;

		while((line=p_reader.ReadLine())!=null && line!="infoBoxEnd=")
		{
			// As in the shape reader, the key ends at the first '=' and unknown keys are skipped.
			key=line.Substring(0,line.IndexOf('='));
			value=line.Substring(key.Length+1);
			switch(key)
			{
				case "infoBoxID": id=Convert.ToInt32(value); break;
				case "name": name=value; break;
				case "x": x=Convert.ToInt32(value); break;
				case "y": y=Convert.ToInt32(value); break;
				// The value is a line count, and ReadText consumes that many lines right here.
				case "playerContent": playerContent=ReadText(p_reader,Convert.ToInt32(value)); break;
				case "GMContent": GMContent=ReadText(p_reader,Convert.ToInt32(value)); break;
			}
		}
		nextInfoBoxID=Math.Max(nextInfoBoxID,id);
    }

	/// <summary>
	/// Reads exactly p_qty lines, cuts the "line=" prefix from each and joins them with
	/// Environment.NewLine, so text saved with bare LF comes back with the platform's newline. A
	/// stream that ends early gives a null line, and Substring throws.
	/// </summary>
	static string ReadText(StreamReader p_reader, int p_qty)
    {
		string[] lines=new string[p_qty];
		for(int i=0;i<p_qty;i++)
		{
			lines[i]=p_reader.ReadLine().Substring("line=".Length);
		}
		return(string.Join(Environment.NewLine,lines));
    }

    public override string ToString()
    {
        return(name);
    }
}

public class CMapGridRectCorner
{
	public System.Drawing.Point loc;
	public int qtyAcross;
	public bool highlighted;

    public CMapGridRectCorner()
    {
        highlighted = false;
    }
}

public class CMapGridSettings
{
	public int thickness;
	public System.Drawing.Color color;
	public bool show;
	public string playerName;				// Name of player for which grid settings should be sent

    public CMapGridSettings()
    {
    }
}

/// <summary>
/// Wraps a bool in a class, so several holders can share one value and see each other's changes.
/// </summary>
public class CBool
{
    public bool value;

    public CBool()
    {
    }
}

/// <summary>
/// One wall corner plus the segment from it to the next vertex; the last vertex's segment runs back
/// to the first.
/// </summary>
public class CMapWallVertex
{
    public System.Drawing.Point point;
    /// <summary>
    /// Unit vector a quarter turn from segmentUnit, computed as (y0-y1, x1-x0)/length; for a
    /// segment from (0,0) to (10,0) it is (0,1).
    /// </summary>
    public System.Drawing.PointF segmentNormal;
    public System.Drawing.PointF segmentUnit;
    /// <summary>
    /// The owning CMapWall, which AddPoint and Copy set.
    /// </summary>
    public object parentWall;
    public bool highlighted;
    public bool segmentHighlighted;
    public float segmentLength;

    public CMapWallVertex()
    {
        parentWall = null;
        highlighted = false;
        segmentHighlighted = false;
    }
}

/// <summary>
/// A wall as a chain of up to 200 vertices with bounds, flags and an indicator; it can be copied,
/// moved, saved, loaded, sent and turned into a drawing path.
/// </summary>
public class CMapWall : IDisposable
{
    /// <summary>
    /// Holds CMapWallVertex items; AddPoint refuses a 201st.
    /// </summary>
    public ArrayList vertices;
    public bool loop;
    public bool facingLeft;
    public bool active;
    public bool lightToDarkness;
    /// <summary>
    /// Box around the vertices: AddPoint and CalculateBounds keep it, and AdjustCoords shifts it.
    /// </summary>
    public System.Drawing.Point boundMin;
    public System.Drawing.Point boundMax;
    public bool highlighted;
    public defWallType type;					// Type of wall
    public int id;								// ID number
    public static int nextWallID = 1;			// 0 stands for no wall
    // For MouseMove Vertex Drag
    public int oldMouseMapX;
    public int oldMouseMapY;
    public CMapIndicator indicator;				// Used to display captions, etc...

    public CMapWall()
    {
        vertices = new ArrayList();
        facingLeft = false;
        loop = false;
        active = true;
        lightToDarkness = false;
        highlighted = false;
        indicator = new CMapIndicator();
        type = defWallType.Wall;
    }

    private void ClearVertices()
    {
        if (vertices != null)
        {
            vertices.Clear();
            if (vertices is IDisposable) ((IDisposable)vertices).Dispose();
        }
    }

	/// <summary>
	/// Deep copy: each vertex is a new object pointing at the new wall, so editing the copy leaves
	/// the original untouched.
	/// </summary>
	public CMapWall Copy()
    {
		CMapWall newWall=null;
		CMapWallVertex vertex,oldVertex;
		IEnumerator myEnumerator=null;
		newWall=new CMapWall();
		newWall.active=active;
		newWall.boundMax=boundMax;
		newWall.boundMin=boundMin;
		newWall.facingLeft=facingLeft;
		newWall.highlighted=highlighted;
		newWall.id=-1;					// Do not assign new Wall ID until placed
		newWall.lightToDarkness=lightToDarkness;
		newWall.loop=loop;
		newWall.type=type;
		newWall.indicator.caption="Wall ??";
		newWall.indicator.captionXOffset=this.indicator.captionXOffset;
		newWall.indicator.captionYOffset=this.indicator.captionYOffset;
		newWall.indicator.id=-1;		// Do not assign ID until placed
		newWall.indicator.name="??";
		newWall.indicator.objectID=-1;
		newWall.indicator.type=this.indicator.type;
		newWall.indicator.visible=this.indicator.visible;
		newWall.indicator.x=this.indicator.x;
		newWall.indicator.xOffset=this.indicator.xOffset;
		newWall.indicator.y=this.indicator.y;
		newWall.indicator.yOffset=this.indicator.yOffset;
		myEnumerator=this.vertices.GetEnumerator();
		try
		{
			while(myEnumerator.MoveNext())
			{
				oldVertex=(CMapWallVertex)myEnumerator.Current;
				vertex=new CMapWallVertex();
				vertex.parentWall=newWall;
				vertex.point=oldVertex.point;
				vertex.segmentLength=oldVertex.segmentLength;
				vertex.segmentNormal=oldVertex.segmentNormal;
				vertex.segmentUnit=oldVertex.segmentUnit;
				newWall.vertices.Add(vertex);
			}
		}
		finally
		{
			if(myEnumerator is IDisposable) ((IDisposable)myEnumerator).Dispose();
		}
		return(newWall);
    }

	/// <summary>
	/// Shifts the vertices, bounds and indicator by the offset; a translation changes no segment's
	/// direction or length, so the units, normals and lengths are kept.
	/// </summary>
	public void AdjustCoords(int p_X10, int p_Y10)
    {
		CMapWallVertex cur=null;
		IEnumerator myEnumerator=null;
		myEnumerator=vertices.GetEnumerator();
		try
		{
			while(myEnumerator.MoveNext())
			{
				cur=(CMapWallVertex)myEnumerator.Current;
				cur.point.X+=p_X10;
				cur.point.Y+=p_Y10;
			}
		}
		finally
		{
			if(myEnumerator is IDisposable) ((IDisposable)myEnumerator).Dispose();
		}
		boundMin.X+=p_X10;
		boundMin.Y+=p_Y10;
		boundMax.X+=p_X10;
		boundMax.Y+=p_Y10;
		indicator.x+=p_X10;
		indicator.y+=p_Y10;
    }

	/// <summary>
	/// Writes the wall's kind, flags, indicator and vertices, then "wallEnd=" last.
	/// </summary>
	public void Write(StreamWriter p_writer)
    {
		p_writer.WriteLine("wallID="+id);
		p_writer.WriteLine("type="+(int)type);
		p_writer.WriteLine("loop="+loop);
		p_writer.WriteLine("facingLeft="+facingLeft);
		p_writer.WriteLine("active="+active);
		p_writer.WriteLine("lightToDarkness="+lightToDarkness);
		p_writer.WriteLine("indicatorID="+indicator.id);
		p_writer.WriteLine("indicatorVisible="+indicator.visible);
		// Only vertex positions are saved, and Read rebuilds the segment data through AddPoint.
		p_writer.WriteLine("vertices="+vertices.Count);
		foreach(CMapWallVertex vertex in vertices)
		{
			p_writer.WriteLine("vertex="+vertex.point.X+","+vertex.point.Y);
		}
		p_writer.WriteLine("wallEnd=");
    }

	/// <summary>
	/// Reads what Write wrote, up to "wallEnd="; the indicator is named after the wall, as
	/// mnuPlotWall names it, and the id counters are kept past the ids.
	/// </summary>
	public void Read(StreamReader p_reader)
    {
		string line,key,value;

		while((line=p_reader.ReadLine())!=null && line!="wallEnd=")
		{
			key=line.Substring(0,line.IndexOf('='));
			value=line.Substring(key.Length+1);
			switch(key)
			{
				case "wallID": id=Convert.ToInt32(value); break;
				case "type": type=(defWallType)Convert.ToInt32(value); break;
				case "loop": loop=value=="True"; break;
				case "facingLeft": facingLeft=value=="True"; break;
				case "active": active=value=="True"; break;
				case "lightToDarkness": lightToDarkness=value=="True"; break;
				case "indicatorID": indicator.id=Convert.ToInt32(value); break;
				case "indicatorVisible": indicator.visible=value=="True"; break;
				case "vertices":
					for(int i=Convert.ToInt32(value);i>0;i--)
					{
						string[] xy=p_reader.ReadLine().Substring("vertex=".Length).Split(',');
						// AddPoint recomputes segments and bounds; past 200 vertices it returns
						// false, and the remaining lines are read but dropped.
						AddPoint(Convert.ToInt32(xy[0]),Convert.ToInt32(xy[1]));
					}
					break;
			}
		}
		indicator.objectID=id;
		indicator.name=Convert.ToString(id);
		indicator.type=defIndicatorType.Wall;
		nextWallID=Math.Max(nextWallID,id+1);
		CMapIndicator.nextIndicatorID=Math.Max(CMapIndicator.nextIndicatorID,indicator.id+1);
    }

	/// <summary>
	/// Fills the wall packet. Without vertices it is 36 bytes with numVertices -1; otherwise it is
	/// 36 bytes plus 8 per vertex, so 3 vertices give 60.
	/// </summary>
	unsafe public void PopulatePacket(Structs.strMsgWall* p_packet, bool p_sendVertices)
    {
		int j;
		IEnumerator myEnumerator = null;
		CMapWallVertex vertex = null;

		p_packet->wallID=this.id;
		p_packet->wallActive=this.active;
		p_packet->wallFacingLeft=this.facingLeft;
		p_packet->wallLightToDarkness=this.lightToDarkness;
		p_packet->wallLoop=this.loop;
		p_packet->wallType=this.type;
		if(!p_sendVertices)
		{
			p_packet->wallLen=36;
			p_packet->numVertices=-1;
		}
		else
		{
			p_packet->numVertices=this.vertices.Count;
			j=0;
			myEnumerator=this.vertices.GetEnumerator();
			try
			{
				while(myEnumerator.MoveNext())
				{
					vertex=(CMapWallVertex)myEnumerator.Current;
					// Coordinates are interleaved, X then Y, with j advancing by two per vertex.
					p_packet->pathPoints[j]=vertex.point.X;
					p_packet->pathPoints[j+1]=vertex.point.Y;
					j=j+2;
				}
			}
			finally
			{
				if(myEnumerator is IDisposable) ((IDisposable)myEnumerator).Dispose();
			}
			p_packet->wallLen=(short)(p_packet->numVertices*8+36);
		}
    }

	unsafe public void Send(CClientInfo* p_client, bool p_sendVertices)
    {
		Structs.strMsgWall packet = new Structs.strMsgWall();
		PopulatePacket(&packet, p_sendVertices);
		// The message type is set here, after PopulatePacket, which does not set it.
		packet.msgType = defMsgActions.eWall;
		Module1.Send(p_client, &packet, packet.wallLen);
    }

    /// <summary>
    /// Copies the flags, and replaces the vertices only when numVertices is 0 or more.
    /// </summary>
    unsafe public void PopulateWall(Structs.strMsgWall* p_packet)
    {
		this.id=p_packet->wallID;
		this.active=p_packet->wallActive;
		this.facingLeft=p_packet->wallFacingLeft;
		this.lightToDarkness=p_packet->wallLightToDarkness;
		this.loop=p_packet->wallLoop;
		this.type=p_packet->wallType;
		if(p_packet->numVertices<0)
		{
			return;				// No path
		}
		// The list is rebuilt through AddPoint so that segment data and bounds follow, and the
		// loop stops at 200 vertices.
		this.vertices.Clear();
		for(int j=0;j<p_packet->numVertices && this.vertices.Count<200;j++)
		{
			this.AddPoint(p_packet->pathPoints[j*2],p_packet->pathPoints[j*2+1]);
		}
    }

	/// <summary>
	/// Appends a vertex unless 200 are already held. It then gives the previous vertex its segment
	/// to the new one, and the new one its closing segment back to the first. Example: adding
	/// (30,40) after (0,0) gives the first vertex unit (0.6,0.8), normal (-0.8,0.6) and length 50,
	/// and the new one unit (-0.6,-0.8).
	/// </summary>
	public bool AddPoint(int p_x, int p_y)
    {
        CMapWallVertex vertex = null;
        if (vertices.Count >= 200)
            return (false);

        vertex = new CMapWallVertex();
		vertex.point.X=p_x;
		vertex.point.Y=p_y;
		vertex.parentWall=this;
		vertex.segmentNormal.X=0;
		vertex.segmentNormal.Y=0;
		vertex.segmentUnit.X=0;
		vertex.segmentUnit.Y=0;
		vertex.segmentLength=0;
        vertices.Add(vertex);
        if (vertices.Count > 1)
        {
            float x0;
            float y0;
            float x1;
            float y1;
            float length;
            x0=((CMapWallVertex)vertices[vertices.Count-2]).point.X;
            y0=((CMapWallVertex)vertices[vertices.Count-2]).point.Y;
            x1=((CMapWallVertex)vertices[vertices.Count-1]).point.X;
            y1=((CMapWallVertex)vertices[vertices.Count-1]).point.Y;
            length = (float)Math.Sqrt(((float)x1-(float)x0)*((float)x1-(float)x0)+((float)y1-(float)y0)*((float)y1-(float)y0));
            // Segments shorter than 0.001 get a zeroed unit, normal and length, avoiding division
            // by zero; the vertex held the closing segment until now.
            if (length > 0.001f)
            {
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentUnit.X = (float)((float)(x1 - x0) / length);
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentUnit.Y = (float)((float)(y1 - y0) / length);
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentNormal.X = (float)((float)(y0 - y1) / length);
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentNormal.Y = (float)((float)(x1 - x0) / length);
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentLength = length;
            }
            else
            {
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentUnit.X = 0f;
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentUnit.Y = 0f;
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentNormal.X = 0f;
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentNormal.Y = 0f;
                ((CMapWallVertex)vertices[vertices.Count - 2]).segmentLength = 0f;
            }
            this.FixLastPoint();
        }
        // The first vertex sets both bounds, and later ones only widen them.
        if (vertices.Count > 1)
        {
            if (p_x < boundMin.X)
                boundMin.X = p_x;
            if (p_y < boundMin.Y)
                boundMin.Y = p_y;
            if (p_x > boundMax.X)
                boundMax.X = p_x;
            if (p_y > boundMax.Y)
                boundMax.Y = p_y;
        }
        else
        {
            boundMin.X = p_x;
            boundMin.Y = p_y;
            boundMax.X = p_x;
            boundMax.Y = p_y;
        }
        return (true);
    }

	/// <summary>
	/// Computes the closing segment from the last vertex to the first. When the two coincide, the
	/// fields are left as they are, which for a vertex AddPoint has just added means zeros.
	/// </summary>
	public void FixLastPoint()
    {
		if(vertices.Count>1)
        {
            float x0;
            float y0;
            float x1;
            float y1;
            float length;
            x0 = ((CMapWallVertex)vertices[vertices.Count-1]).point.X;
            y0 = ((CMapWallVertex)vertices[vertices.Count - 1]).point.Y;
            x1 = ((CMapWallVertex)vertices[0]).point.X;
            y1 = ((CMapWallVertex)vertices[0]).point.Y;
            length = (float)Math.Sqrt(((float)x1 - (float)x0) * ((float)x1 - (float)x0) + ((float)y1 - (float)y0) * ((float)y1 - (float)y0));
            if (length > 0.001f)
            {
                ((CMapWallVertex)vertices[vertices.Count - 1]).segmentUnit.X = (float)((float)(x1 - x0) / length);
                ((CMapWallVertex)vertices[vertices.Count - 1]).segmentUnit.Y = (float)((float)(y1 - y0) / length);
                ((CMapWallVertex)vertices[vertices.Count - 1]).segmentNormal.X = (float)((float)(y0 - y1) / length);
                ((CMapWallVertex)vertices[vertices.Count - 1]).segmentNormal.Y = (float)((float)(x1 - x0) / length);
                ((CMapWallVertex)vertices[vertices.Count - 1]).segmentLength = length;
            }
		}
    }

	/// <summary>
	/// Only takes the vertex out of the list; its neighbours' segment fields and the bounds are not
	/// recomputed here.
	/// </summary>
	public void RemoveVertex(CMapWallVertex p_vertex)
    {
        vertices.Remove(p_vertex);
    }

	/// <summary>
	/// Rebuilds the bounds from all vertices; with none, the bounds keep their old values.
	/// </summary>
	public void CalculateBounds()
    {
		CMapWallVertex temp;
		IEnumerator myEnumerator=null;
		int i=0;
		myEnumerator=this.vertices.GetEnumerator();
		try
		{
			while(myEnumerator.MoveNext())
			{
				temp=(CMapWallVertex)myEnumerator.Current;
				if(i==0)
				{
					boundMin.X=temp.point.X;
					boundMin.Y=temp.point.Y;
					boundMax.X=temp.point.X;
					boundMax.Y=temp.point.Y;
				}
				else
				{
					if(temp.point.X<boundMin.X)
						boundMin.X=temp.point.X;
					if(temp.point.Y<boundMin.Y)
						boundMin.Y=temp.point.Y;
					if(temp.point.X>boundMax.X)
						boundMax.X=temp.point.X;
					if(temp.point.Y>boundMax.Y)
						boundMax.Y=temp.point.Y;
				}
				i++;
			}
		}
		finally
		{
			if(myEnumerator is IDisposable) ((IDisposable)myEnumerator).Dispose();
		}
    }

	/// <summary>
	/// Moves vertex p_index, then recomputes the bounds and both segments that touch it; an index
	/// at or past the count does nothing.
	/// </summary>
	public void SetVertexCoordinate(int p_index, int p_x, int p_y)
    {
		float length;
		float x0,y0,x1,y1;
		bool termFlag;
		CMapWallVertex temp=null;
		CMapWallVertex v0=null;			// Current vertex
		CMapWallVertex v1=null;			// Next vertex
		if(p_index<vertices.Count)
		{
			temp=(CMapWallVertex)vertices[p_index];
			temp.point.X=p_x;
			temp.point.Y=p_y;
			CalculateBounds();
			if(vertices.Count>1)
			{
				termFlag=false;
				bool modLast=false;
				// Runs twice. The first pass handles the segment ending at the vertex, held by the
				// previous vertex (the last one when p_index is 0). The second pass, after p_index
				// steps on with wrap-around, handles the segment starting at it. With 4 vertices
				// and p_index 0, that is 3 to 0, then 0 to 1.
				while(!termFlag)
				{
                    if (p_index == 0)
                        v0 = (CMapWallVertex)vertices[vertices.Count - 1];
                    else
                        v0 = (CMapWallVertex)vertices[p_index - 1];
                    v1 = (CMapWallVertex)vertices[p_index];
                    x0 = v0.point.X;
                    y0 = v0.point.Y;
                    x1 = v1.point.X;
                    y1 = v1.point.Y;
                    length = (float)Math.Sqrt(((float)x1 - (float)x0) * ((float)x1 - (float)x0) + ((float)y1 - (float)y0) * ((float)y1 - (float)y0));
                    if (length > 0.001f)
                    {
                        v0.segmentUnit.X = (float)((float)(x1 - x0) / length);
                        v0.segmentUnit.Y = (float)((float)(y1 - y0) / length);
                        v0.segmentNormal.X = (float)((float)(y0 - y1) / length);
                        v0.segmentNormal.Y = (float)((float)(x1 - x0) / length);
                        v0.segmentLength = length;
                    }
                    else
                    {
                        // As in AddPoint, a zero-length segment is reset to zeros so that stale
                        // directions do not remain.
                        v0.segmentUnit.X = 0f;
                        v0.segmentUnit.Y = 0f;
                        v0.segmentNormal.X = 0f;
                        v0.segmentNormal.Y = 0f;
                        v0.segmentLength = 0f;
                    }
                    termFlag = true;
					if(!modLast)
					{
						if(vertices.Count>1)
						{
							modLast=true;
							termFlag=false;
							p_index++;
							if(p_index>=vertices.Count)
								p_index=0;
						}
					}
				}
			}
		}
    }

	/// <summary>
	/// Returns the first vertex in list order within p_tolerance on both axes, a square test. With
	/// tolerance 5 and a vertex at (100,100), the mouse at (104,96) hits and (106,100) misses.
	/// </summary>
	public CMapWallVertex FindHighlightedVertex(int p_mouseX, int p_mouseY, int p_tolerance)
    {
		CMapWallVertex curVertex;
		IEnumerator myEnumerator=null;
		myEnumerator=this.vertices.GetEnumerator();
		try
		{
			while(myEnumerator.MoveNext())
			{
				curVertex=(CMapWallVertex)myEnumerator.Current;
				if((System.Math.Abs(p_mouseX-curVertex.point.X)<=p_tolerance) &&
					(System.Math.Abs(p_mouseY-curVertex.point.Y)<=p_tolerance))
				{
					return(curVertex);
				}
			}
		}
		finally
		{
			if(myEnumerator is IDisposable) ((IDisposable)myEnumerator).Dispose();
		}
		return(null);
    }

	/// <summary>
	/// Builds a closed figure in screen coordinates, with x = originX + pointX/10*zoom truncated to
	/// int: origin (50,20), zoom 2 and point (100,30) give (70,26). Walls of two or fewer vertices
	/// leave the path empty.
	/// </summary>
	public void MakePathLoop(System.Drawing.Drawing2D.GraphicsPath p_path, int p_originX, int p_originY, float p_zoom)
    {
		IEnumerator myEnumerator=null;
		CMapWallVertex temp=null;
		int xs=0;
		int xe;	
		int ys=0;
		int ye;	
		bool needFirst=false;
		p_path.Reset();
		if(vertices.Count<=2)
			return;
		needFirst=true;
		myEnumerator=this.vertices.GetEnumerator();
		try
		{
			while(myEnumerator.MoveNext())
			{
				temp=(CMapWallVertex)myEnumerator.Current;
				xe=(int)((float)p_originX+(float)temp.point.X/(float)10*p_zoom);
				ye=(int)((float)p_originY+(float)temp.point.Y/(float)10*p_zoom);
				if(needFirst)
				{
					needFirst=false;
				}
				else
				{
					p_path.AddLine(xs,ys,xe,ye);
				}
				xs=xe;
				ys=ye;
			}
		}
		finally
		{
			if(myEnumerator is IDisposable) ((IDisposable)myEnumerator).Dispose();
		}
		// CloseFigure adds the edge from the last vertex back to the first.
		p_path.CloseFigure();
    }

    /// <summary>
    /// Standard dispose pattern: when disposing is true, the vertex list is cleared.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.ClearVertices();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
