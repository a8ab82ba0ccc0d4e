/*
 * Models one map light that can be copied, saved as a block of key=value lines, packed into a
 * network message, and used to build shadow polygons from walls. The list overload of
 * CalculateShadows first empties the four shape lists and then runs the per-wall overload on each
 * wall. For each wall, InWallBounds rejects walls that are clearly out of reach, a vertex walk
 * finds runs of segments that face the light and are in range, and each run's end points are
 * projected outward to close a CShape. Each CShape is filed into one list, chosen by light type,
 * pass and wall flag. AdjustCoords moves the light and all stored shapes together. The static
 * nextLightID and lighting4e are shared by every light.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

public partial class CMapLight : IDisposable
{
	public int id;
	public int radius;
	public defLightType type;
	public bool on;
	public int attachedIconID;
	public int x;
	public int y;
	public int arc;		// degrees
	public int angle10;	// in 1/10ths of degrees
	public int sentAngle10;	// in 1/10ths of degrees
    public bool highlighted;	


	// Shadow Information
	public ArrayList lightShadowPaths;
	/// <summary>
	/// Each of these four lists holds CShape polygons: CalculateShadows fills them,
	/// ResetShadowPaths empties them and AdjustCoords shifts them.
	/// </summary>
	public ArrayList lightDarknessPaths;
	public ArrayList shadowDarknessPaths;		// in full moonlight, or if light rays stopped
	public ArrayList shadowLightDarknessPaths;		// in full moonlight

	/// <summary>
	/// Read raises this to at least the largest id it has loaded.
	/// </summary>
	public static int nextLightID;
    /// <summary>
    /// When true, CalculateShadows uses a 1.6-radius ray and a 1.5-radius reach for every light
    /// type, and a full light gets no second pass.
    /// </summary>
    public static bool lighting4e = false;

	/// <summary>
	/// All four lists start empty, so AdjustCoords, ResetShadowPaths and CalculateShadows can use
	/// them without null checks.
	/// </summary>
	public CMapLight()
	{
		// Allocate new ArrayLists
		lightShadowPaths = new ArrayList();
		lightDarknessPaths = new ArrayList();
		shadowDarknessPaths = new ArrayList();
		shadowLightDarknessPaths = new ArrayList();

		this.highlighted = false;
		this.arc = 0;
		this.angle10 = 0;
		this.attachedIconID = 0;
	}
	
	// Dispose of allocated memory
	void CleanUp()
	{
		// Clear the ArrayLists contents
		if (shadowDarknessPaths != null)
		{
			// Called through Dispose(true). Clear only drops the references; the shapes in the
			// list are not disposed here.
			this.shadowDarknessPaths.Clear();
			if (this.shadowDarknessPaths is IDisposable)
				((IDisposable)this.shadowDarknessPaths).Dispose();
		}
		if (shadowLightDarknessPaths != null)
		{
			this.shadowLightDarknessPaths.Clear();
			if (this.shadowLightDarknessPaths is IDisposable)
				((IDisposable)this.shadowLightDarknessPaths).Dispose();
		}
		if (lightDarknessPaths != null)
		{
			this.lightDarknessPaths.Clear();
			if (this.lightDarknessPaths is IDisposable)
				((IDisposable)this.lightDarknessPaths).Dispose();
		}
		if (lightShadowPaths != null)
		{
			this.lightShadowPaths.Clear();
			if (this.lightShadowPaths is IDisposable)
				((IDisposable)this.lightShadowPaths).Dispose();
			
		}
	}

	/// <summary>
	/// Aims the light at (p_x, p_y) by storing the bearing from the light's position in tenths of a
	/// degree, measured from +x toward +y.
	/// </summary>
	public void CalculateLightDirection( int p_x, int p_y )
	{
		
		float dx = p_x - this.x;
		float dy = p_y - this.y;

		// If the target sits exactly on the light, so dx and dy are both zero, angle10 keeps its
		// previous value.
		if (dx != 0.0)
		{
			// Atan only returns angles between -90 and 90 degrees, so the steps below place the
			// bearing in the correct half and wrap it to non-negative.
			float angle = (float)Math.Atan( (double)dy / (double)dx );
			angle = (float)((double)angle*180.0/(float)Math.PI);
			// For example, dx=-10 and dy=10 gives -45, which becomes 135 here, so angle10 is 1350.
			if (dx < 0.0)
			{
				angle = angle + 180;
			}
			if (angle < 0.0)
				angle = angle + 360;
			// The cast truncates, so 12.34 degrees is stored as 123.
			angle10 = (int)((double)angle*10.0);
		}
		else if (dy != 0.0)
		{	// +- 90 degrees
			// With dx zero the bearing lies straight along y: negative dy stores 2700 and positive
			// dy stores 900.
			if (dy < 0.0)
			{
				angle10 = 2700;	// 270.0 degrees
			}
			else
			{	// dy > 0
				angle10 = 900;	// 90.0 degrees
			}
		}
	}

	/// <summary>
	/// Adds the offset to the light's position and passes the same offset to every CShape in the
	/// four lists, so existing shadows stay aligned without being recalculated.
	/// </summary>
	public void AdjustCoords(int p_X10, int p_Y10)
	{
		
		IEnumerator myEnumerator = null;
		x = x + p_X10;
		y = y + p_Y10;

		// Light shapes

		// inner light polygon
		myEnumerator = this.lightDarknessPaths.GetEnumerator();
		// The try/finally disposes the enumerator only when it is IDisposable. The same pattern
		// repeats for each list.
		try
		{
			CShape currentShape = null;
			while (myEnumerator.MoveNext())
			{
				// Every element must be a CShape, or this cast throws.
				currentShape = ((CShape)myEnumerator.Current);
				currentShape.AdjustCoords(p_X10, p_Y10);
			}
		}
		finally
		{
			if (myEnumerator is IDisposable)
				((IDisposable)myEnumerator).Dispose();
		}

		// shadow of shadows 
		myEnumerator = this.lightShadowPaths.GetEnumerator();
		try
		{
			CShape currentShape = null;
			while (myEnumerator.MoveNext())
			{
				currentShape = ((CShape)myEnumerator.Current);
				currentShape.AdjustCoords(p_X10, p_Y10);
			}
		}
		finally
		{
			if (myEnumerator is IDisposable)
				((IDisposable)myEnumerator).Dispose();
		}

		// darkvision W/MOONLIGHT
		myEnumerator = this.shadowDarknessPaths.GetEnumerator();
		try 
		{
			CShape currentShape = null;
			while (myEnumerator.MoveNext())
			{
				currentShape = ((CShape)myEnumerator.Current);
				currentShape.AdjustCoords(p_X10, p_Y10);
			}
		}
		finally
		{
			if (myEnumerator is IDisposable)
				((IDisposable)myEnumerator).Dispose();
		}

		// light with moonlight
		myEnumerator = this.shadowLightDarknessPaths.GetEnumerator();
		try
		{
			CShape currentShape = null;
			while (myEnumerator.MoveNext())
			{
				currentShape = ((CShape)myEnumerator.Current);
				currentShape.AdjustCoords(p_X10, p_Y10);
			}
		}
		finally
		{
			if (myEnumerator is IDisposable)
				((IDisposable)myEnumerator).Dispose();
		}


	}


	/// <summary>
	/// Sends this light to one client as an add message when p_add is true, otherwise as a move
	/// message.
	/// </summary>
	public unsafe void Send( CClientInfo *p_client, bool p_add )
	{
		Send( p_client, p_add, true );
	}

	// Nothing tells what the third argument means, so it changes nothing.
	public unsafe void Send( CClientInfo *p_client, bool p_add, bool p_unused )
	{
		// The struct is filled in place through its address, and Module1.Send receives the pointer
		// together with the byte count that PopulatePacket set.
		Structs.strMsgLight packet = new Structs.strMsgLight();
		PopulatePacket( &packet, p_add );
		Module1.Send( p_client, &packet, packet.length );
	}

	public unsafe void PopulatePacket( Structs.strMsgLight *p_packet, bool p_add )
	{
		// The length is the marshalled size of the whole strMsgLight struct, and it becomes the
		// byte count passed to Send.
		p_packet->length = Marshal.SizeOf( *p_packet );
		p_packet->id = this.id;
		p_packet->x = this.x;
		p_packet->y = this.y;
		// The enum is sent as its integer value; PopulateLight turns it back with
		// ConvertLongToType.
		p_packet->type = (int)this.type;	// defLightType
		p_packet->on = this.on;
		p_packet->lightRadius = this.radius;
		p_packet->attachedIconID = this.attachedIconID;
		p_packet->arc = arc;
		p_packet->angle10 = angle10;
		// p_add selects eAddLight; otherwise the message is eMoveLight.
		if (p_add)
			p_packet->msgType = defMsgActions.eAddLight;
		else
			p_packet->msgType = defMsgActions.eMoveLight;
	}


	/// <summary>
	/// Does the reverse of PopulatePacket. A type number outside the known values becomes eFull,
	/// and highlighted and the shadow lists keep their current contents.
	/// </summary>
	public unsafe void PopulateLight( Structs.strMsgLight *p_packet )
	{
		id = p_packet->id;
		x = p_packet->x;
		y = p_packet->y;
		type = ConvertLongToType( p_packet->type );	// defLightType
		on = p_packet->on;
		radius = p_packet->lightRadius;
		attachedIconID = p_packet->attachedIconID;
		arc = p_packet->arc;
		angle10 = p_packet->angle10;
	} // End PopulateLight


	//	=============================
	//	---------- Copy-Light -------
	//	=============================

	public void CopyLight( CMapLight p_light )
	{
		// Copies the same nine fields that PopulateLight sets. highlighted and the four shadow
		// lists are not copied, so the copy keeps its own shapes until its shadows are
		// recalculated.
		id = p_light.id;
		x = p_light.x;
		y = p_light.y;
		type = p_light.type;
		on = p_light.on;
		radius = p_light.radius;
		attachedIconID = p_light.attachedIconID;
		arc = p_light.arc;
		angle10 = p_light.angle10;
	} // End CopyLight


	/// <summary>
	/// Writes the light's values, its type as DecodeType names it, then "lightEnd=" last.
	/// </summary>
	public void Write(StreamWriter p_writer)
	{
		// The lightID key must match what Read looks for, and lightEnd= must come last because
		// Read stops there.
		p_writer.WriteLine("lightID=" + id);
		p_writer.WriteLine("x=" + x);
		p_writer.WriteLine("y=" + y);
		p_writer.WriteLine("type=" + DecodeType());
		p_writer.WriteLine("radius=" + radius);
		// A bool prints as True or False, which matches the "True" test in Read.
		p_writer.WriteLine("on=" + on);
		p_writer.WriteLine("arc=" + arc);
		p_writer.WriteLine("angle10=" + angle10);
		p_writer.WriteLine("attachedIconID=" + attachedIconID);
		p_writer.WriteLine("lightEnd=");
	}

	/// <summary>
	/// Reads what Write wrote, up to "lightEnd="; nextLightID is kept at or past the id.
	/// </summary>
	public void Read(StreamReader p_reader)
	{
		string line, key, value;

		// Reading stops at the end marker or at the end of the stream. Any key missing from the
		// input leaves its field unchanged.
		while ((line = p_reader.ReadLine()) != null && line != "lightEnd=")
		{
			// Each line needs an '=': without one, IndexOf returns -1 and Substring throws. The
			// value is everything after the first '='.
			key = line.Substring(0, line.IndexOf('='));
			value = line.Substring(key.Length + 1);
			// Unknown keys are ignored. Text that is not numeric makes Convert.ToInt32 throw
			// FormatException.
			switch (key)
			{
				case "lightID": id = Convert.ToInt32(value); break;
				case "x": x = Convert.ToInt32(value); break;
				case "y": y = Convert.ToInt32(value); break;
				case "type": type = ConvertStringToType(value); break;
				case "radius": radius = Convert.ToInt32(value); break;
				// Only the exact text "True" reads as on; any other value reads as off.
				case "on": on = value == "True"; break;
				case "arc": arc = Convert.ToInt32(value); break;
				case "angle10": angle10 = Convert.ToInt32(value); break;
				case "attachedIconID": attachedIconID = Convert.ToInt32(value); break;
			}
		}
		// For example, with nextLightID at 5, loading ids 3 and then 7 leaves it at 5 and then 7.
		// It ends equal to the largest id, not one past it.
		nextLightID = Math.Max(nextLightID, id);
	}

	/// <summary>
	/// Builds text such as "Shadowy, 20', On" for a shadowy light of radius 20 that is on. A foot
	/// mark follows the radius, and any unlisted type shows as Full.
	/// </summary>
	public string ToolTipDescription()
	{
		string typeText = null;
		string onText = null;

		if (on)
			onText = "On";
		else
			onText = "Off";

		switch (type)
		{		
			case defLightType.eFull:
				typeText = "Full";
				break;
			case defLightType.eShadowy:
				typeText = "Shadowy";
				break;
			case defLightType.eDarkvision:
				typeText = "Darkvision";
				break;
			case defLightType.eAmbient:
				typeText = "Ambient";
				break;
			case defLightType.eDiminishedAmbient:
				typeText = "Diminished Ambient";
				break;
			default:
				typeText = "Full";
				break;
		}

		// The type text is always set, because the default case covers every other value.
		return typeText + ", " + this.radius + "', " + onText;
	} // End ToolTipDescription

	//	=============================
	//	---- Convert Type to String
	//	=============================
	public string DecodeType()
	{
		// These upper-case tokens are the exact strings ConvertStringToType accepts, so Write and
		// Read round-trip the type. Any unlisted type is written as FULL.
		string returnString;

		switch (type)
		{
			case defLightType.eFull:
				returnString = "FULL";
				break;

			case defLightType.eShadowy:
				returnString = "SHADOWY";
				break;

			case defLightType.eDarkvision:
				returnString = "DARKVISION";
				break;

			case defLightType.eAmbient:
				returnString = "AMBIENT";
				break;

            case defLightType.eDiminishedAmbient:
                returnString = "DIMINISHEDAMBIENT";
                break;

			default:
				returnString = "FULL";
				break;
		}

		return returnString;
	} // End DecodeType

	//	=============================
	//	---- Convert String to Type
	//	=============================
	static public defLightType ConvertStringToType( string p_type )
	{
		// Uses an exact, case-sensitive match against the DecodeType tokens. Any other text,
		// including null, maps to eFull.
		if (p_type == "FULL")
			return defLightType.eFull;

		if (p_type == "SHADOWY")
			return defLightType.eShadowy;

		if (p_type == "DARKVISION")
			return defLightType.eDarkvision;

		if (p_type == "AMBIENT")
			return defLightType.eAmbient;

        if (p_type == "DIMINISHEDAMBIENT")
            return defLightType.eDiminishedAmbient;

		return defLightType.eFull;
		
	} // ConvertStringToType

	//	=============================
	//	---- Convert long type to enum
	//	=============================

	static public defLightType ConvertLongToType( int p_type )
	{
		// Turns a packet's integer back into the enum. Any value outside the five listed members
		// falls back to eFull, so no undefined enum value is produced.
		switch (p_type)
		{
			case (int)defLightType.eFull:
				return defLightType.eFull;

			case (int)defLightType.eShadowy:
				return defLightType.eShadowy;

			case (int)defLightType.eDarkvision:
				return defLightType.eDarkvision;

			case (int)defLightType.eAmbient:
				return defLightType.eAmbient;

            case (int)defLightType.eDiminishedAmbient:
                return defLightType.eDiminishedAmbient;

			default:
				return defLightType.eFull;
		}
	} // ConvertLongToType


	//	=============================
	//	---- Decode Ambient Light Type
	//	=============================
	static public string DecodeAmbientLightType( defAmbientLightType p_type )
	{
		// This is the ambient counterpart of DecodeType: eNone is written as OFF, and
		// ConvertStringToAmbient reads OFF back as eNone.
		string returnValue = "OFF";

		switch (p_type)
		{
			case defAmbientLightType.eNone:
				returnValue = "OFF";
				break;

			case defAmbientLightType.eFull:
				returnValue = "FULL";
				break;

			case defAmbientLightType.eShadowy:
				returnValue = "SHADOWY";
				break;

			case defAmbientLightType.eDarkness:
				returnValue = "DARKNESS";
				break;

			default:
				returnValue = "OFF";
				break;
		}
		return returnValue;
	} // End DecodeAmbientLightType

	//	=============================
	//	---- Convert String to Ambient
	//	=============================
	static public defAmbientLightType ConvertStringToAmbient( string p_type )
	{
		// Uses an exact, case-sensitive match. Unknown or null text reads as eNone.
		if (p_type == "OFF")
			return defAmbientLightType.eNone;

		if (p_type == "FULL")
			return defAmbientLightType.eFull;

		if (p_type == "SHADOWY")
			return defAmbientLightType.eShadowy;

		if (p_type == "DARKNESS")
			return defAmbientLightType.eDarkness;

		return defAmbientLightType.eNone;
	} // ConvertStringToAmbient

		//	=============================
	//	---- Convert long type to enum
	//	=============================
	static public defAmbientLightType ConvertLongToAmbient( int p_type )
	{
		// Any integer outside the four listed members becomes eNone.
		switch (p_type)
		{
			case (int)defAmbientLightType.eNone:
				return defAmbientLightType.eNone;

			case (int)defAmbientLightType.eFull:
				return defAmbientLightType.eFull;

			case (int)defAmbientLightType.eShadowy:
				return defAmbientLightType.eShadowy;

			case (int)defAmbientLightType.eDarkness:
				return defAmbientLightType.eDarkness;

			default:
				return defAmbientLightType.eNone;
		}
	} // ConvertLongToAmbient


	/// <summary>
	/// The list overload of CalculateShadows calls this first, so shapes from an earlier
	/// calculation do not build up.
	/// </summary>
	public void ResetShadowPaths()
	{
		this.lightShadowPaths.Clear();
		this.lightDarknessPaths.Clear();
		this.shadowDarknessPaths.Clear();
		this.shadowLightDarknessPaths.Clear();
	}

	// =================================
	//
	// CalculateShadow
	//
	// Computes shadow cast upon the background by an intersecting wall.
	// Creates shadow polygons in the shadow path lists.
	//
	// =================================
	public void CalculateShadows(CMapWall p_wall, float p_mapSize10f, defAmbientLightType p_ambientLightType)
	{
		// Starts as a multiple of the radius and is then scaled to map units. It is how far the
		// outer edge of the shadow is pushed from the light.
		float	rayDistance;
		// The reach in map units. Only segments whose line lies within this distance of the light,
		// and whose chord overlaps them, join a run.
		int distanceToEnd;
		// startingVertex is -1 while no run is open; endingVertex is the index that closes a run,
		// and it can equal the vertex count, which means vertex 0.
		int startingVertex, endingVertex = 0;
		int leastVertex = 0;
		// leastAngle is the total angle swept by the open run, and lastAngle is the bearing of the
		// run's latest far end.
		float leastAngle = 0.0f;
		float lastAngle = 0.0f;

		CMapWallVertex currentVertex = null, nextVertex = null;
		CShape tempShape = null;

		// first figure out if wall is within the light.
		// first the boundray comparison
		if(!p_wall.active)
			return;
	
		// With fewer than two vertices the wall has no segment.
		if(p_wall.vertices.Count < 2)
			return;
		// Only walls of type Wall cast shadows here; every other wall type is skipped.
		if(p_wall.type != defWallType.Wall)	// no doors
			return;

		// A zero radius would give zero reach and a zero ray.
		if(radius == 0)
			return;

	
		// set a flag for drawing second set and also set a distance to measure from
		bool flagShadow = false;

		// An ambient light takes on the map's ambient level: full ambient acts as a full light,
		// shadowy ambient as shadowy, and anything else casts nothing. Diminished ambient drops
		// one step, casting as shadowy only under full ambient.
		defLightType lightType = type;
		if(lightType == defLightType.eAmbient)
		{
			if(p_ambientLightType == defAmbientLightType.eFull)
				lightType = defLightType.eFull;
			else if(p_ambientLightType == defAmbientLightType.eShadowy)
				lightType = defLightType.eShadowy;
			else
				return;
		}
		else if(lightType == defLightType.eDiminishedAmbient)
		{
			if(p_ambientLightType == defAmbientLightType.eFull)
				lightType = defLightType.eShadowy;
			else
				return;
		}

		// Runs once, except a full light outside 4e lighting, which makes a second pass with
		// flagShadow true and a longer ray and reach.
		while(true)		// repeated once for the part in the shadow
		{ 
			// A bounding-box test before any per-vertex math. InWallBounds sizes its box from the
			// stored type and uses flagShadow for the larger second-pass box.
			if(InWallBounds(p_wall, p_mapSize10f, flagShadow ))
			{
				// Each case sets the ray multiplier above the reach multiplier (2.5 over 2, 1.5
				// over 1, 4.5 over 4, 1.6 over 1.5), so the projected shadow edge always lies
				// beyond the range of the test.
				switch(lightType)
				{
					case defLightType.eShadowy:
						if(!CMapLight.lighting4e)
						{
							// For example, radius 20 with p_mapSize10f 10 gives distanceToEnd
							// (int)(400 + 0.5) = 400, and the ray later becomes 2.5 × 10 × 20 =
							// 500.
							rayDistance = 2.5f ;
							distanceToEnd = (int)((double)(radius*2)*p_mapSize10f + 0.5);
						}
						else
						{
                            // Under 4e lighting every type uses the same values, so the type only
                            // decides which list gets the shape.
                            rayDistance = 1.6f;
                            distanceToEnd = (int)(radius * 1.5 * p_mapSize10f + 0.5);
						}
						break;

					case defLightType.eDarkvision:
						if(!CMapLight.lighting4e)
						{	// darkvision
							// Outside 4e, darkvision reaches one radius and projects 1.5 radii.
							rayDistance = 1.5f ;
							distanceToEnd = (int)((double)radius*p_mapSize10f + 0.5);
						}
						else
						{
                            rayDistance = 1.6f;
                            distanceToEnd = (int)(radius * 1.5 * p_mapSize10f + 0.5);
						}
						break;
					default:
						if(flagShadow)
						{	// shadow of light
							if(!CMapLight.lighting4e)
							{
								// This is the second pass of a full light: it reaches four radii
								// and projects 4.5.
								rayDistance = 4.5f ;
								distanceToEnd = (int)((double)(radius*4)*p_mapSize10f + 0.5);
							}
							else
							{
                                rayDistance = 1.6f;
                                distanceToEnd = (int)(radius * 1.5 * p_mapSize10f + 0.5);
							}
						}
						else
						{	// light with moonlight
							if(!CMapLight.lighting4e)
							{
								// This is the first pass of a full light: it reaches two radii and
								// projects 2.5.
								rayDistance = 2.5f ;
								distanceToEnd = (int)((double)(radius*2)*p_mapSize10f + 0.5);
							}
							else
							{
                                rayDistance = 1.6f;
                                distanceToEnd = (int)(radius * 1.5 * p_mapSize10f + 0.5);
							}
						}
						break;
					} // switch light type


				// Convert light radius from feet to map points, then multiply by ray length
				rayDistance = (float) (rayDistance * ((double)p_mapSize10f * (float)radius));

		
				// Starting the search with no open run means the first in-range segment starts
				// one.
				startingVertex = -1;
				bool firstSet = true;
				// Vertex i stands for the segment from i to i+1, and the last vertex wraps to
				// vertex 0. Each vertex carries its segment's normal, unit direction and length.
				for(int i=0; i < p_wall.vertices.Count; i++)
				{
					// redo is set when a segment would push the run past 359 degrees, so that
					// segment is tried again as the start of a new run.
					bool redo = false;		// redo the checks on this one? OK if starting/ending
					currentVertex = (CMapWallVertex)p_wall.vertices[i];

					float xDif = (float)(currentVertex.point.X-this.x);
					float yDif = (float)(currentVertex.point.Y-this.y);


					// Projects the light-to-vertex offset onto the segment normal. The sign tells
					// which side of the segment's line the light is on, and the size is its
					// distance from that line.
					float normalDist = (float)((double)xDif*currentVertex.segmentNormal.X +
						(double)yDif*currentVertex.segmentNormal.Y);

					bool dontChange = true;
					// Only segments where the sign of normalDist matches the wall's facingLeft
					// flag are used. Any other segment leaves dontChange true, which ends an open
					// run.
					if( ( (normalDist > 0.0) && p_wall.facingLeft  ) ||
						( (normalDist < 0.0) && (p_wall.facingLeft == false) ) )
					{
						// Adding 0.5 rounds the distance before it is compared with the integer
						// reach.
						if( (int)( Math.Abs(normalDist) + 0.5 ) <= distanceToEnd)
						{		// only within range can we be in light beams
							
							// half length of the light circle's chord along this segment
			  				float chordDist = (float)Math.Sqrt( (float)( distanceToEnd * distanceToEnd) - (double)normalDist * (double)normalDist );

							// This is the position of the light's foot point along the segment,
							// measured from this vertex toward the next one.
							float footDist = (float)((double)(-xDif)*currentVertex.segmentUnit.X -
								(double)yDif*currentVertex.segmentUnit.Y);
						

							// check if point is really in range
							bool inRange = true;

							// The lit chord covers footDist ± chordDist and the segment covers 0
							// to segmentLength; if the two don't overlap, the segment is out of
							// reach. For example, footDist -50 with chordDist 30 ends at -20,
							// which is below 0.
							if((double)footDist + (double) chordDist < 0.0)
								inRange = false;

							if((double)footDist - (double) chordDist > currentVertex.segmentLength)
								inRange = false;

							if(inRange)
							{

								// get angle offset to end point 2
								if(i < p_wall.vertices.Count - 1)
								{
									// The last vertex pairs with vertex 0, which closes a looped
									// wall.
									nextVertex = (CMapWallVertex)p_wall.vertices[i+1];
								}
								else
								{
									nextVertex = (CMapWallVertex)p_wall.vertices[0];
								}

								float nextX = (float)(nextVertex.point.X-this.x);
								float nextY = (float)(nextVertex.point.Y-this.y);


								dontChange = false;

								// The first segment of a run records where the run starts and sets
								// leastAngle to this segment's own angular width.
								if(firstSet)
								{
									startingVertex = i;

									// get angle of both
									lastAngle = GetAngle(nextX, nextY);
									float vertexAngle = GetAngle(xDif, yDif);
									// Left-facing walls measure the width one way round and
									// right-facing walls the other; adding or subtracting 360
									// keeps the width positive across the 0/360 seam.
									if(p_wall.facingLeft)
									{
										if(lastAngle > vertexAngle)
										{
											vertexAngle = (float)(vertexAngle + 360.0);
										}
										leastAngle = (float)(-((double)lastAngle - (double)vertexAngle));
									}
									else
									{
										// For example, with the vertex at 350 and the next vertex
										// at 10, 10 is less than 350, so the vertex becomes -10
										// and the width is 20.
										if(lastAngle < vertexAngle)
										{
											vertexAngle = (float)(vertexAngle - 360.0);
										}
										leastAngle = (float)((double)lastAngle - (double) vertexAngle);
									}

								}
								else
								{
									// Each later segment adds its width to the running sweep,
									// measured from the previous far end to this segment's far
									// end.
									float nextAngle = GetAngle(nextX, nextY);

									if(p_wall.facingLeft)
									{
										if(nextAngle > lastAngle)
										{
											nextAngle = (float)(nextAngle - 360.0);
										}

										leastAngle = (float)(leastAngle - ((double)nextAngle - (double)lastAngle));
									}
									else
									{
										if(nextAngle < lastAngle)
										{
											nextAngle = (float)(nextAngle + 360.0);
										}

										leastAngle = (float)(leastAngle + ((double)nextAngle - (double)lastAngle));
									}

									// If adding this segment would sweep past 359 degrees, the
									// segment is left out: the run closes before it, and redo
									// sends it back through as the start of a new run. lastAngle
									// stays as it was.
									if(leastAngle > 359)
									{
										dontChange = true;
										redo = true;
									}
									else
									{
										lastAngle = nextAngle;
										// Wraps lastAngle back into 0 to 360 after the unwrapping
										// above.
										if(lastAngle >= 360.0)
											lastAngle = (float)(lastAngle - 360.0);
										if(lastAngle < 0.0)
											lastAngle = (float)(lastAngle + 360.0);
									}
								}
							}	// inRange
						}	// distance to const from normal is greater
					}
	
		  
					// firstSet also means that no run is open: it turns true whenever this segment
					// did not join a run.
					firstSet = dontChange;

					// store that we found an intesecting wall
					bool closeShape = false;
					// An open run ends at vertex i, which is the far end of the last lit segment.
					if(firstSet)
					{
						if(startingVertex != -1)
						{	// lit run of vertices ended here
							closeShape = true;
							leastVertex = startingVertex;
							endingVertex = i;
						}
					}
					else if(!p_wall.loop)
					{
						// For an open wall, index Count-2 is the last real segment, so the run
						// closes there and includes the final vertex.
						if(i == p_wall.vertices.Count - 2)
						{	// last segment of an open wall
							leastVertex = startingVertex;
							endingVertex = i + 1;
							closeShape = true;
						}
					}
					else if(i == p_wall.vertices.Count - 1)
					{	// closing segment of a looped wall
						// For a looped wall, the segment from the last vertex to vertex 0 closes
						// the run; an endingVertex equal to Count stands for vertex 0 below.
						leastVertex = startingVertex;
						endingVertex = i + 1;
						closeShape = true;
					}

					if(closeShape)
					{
						tempShape = new CShape();

						// wall points from the first to the last lit vertex
						int j;
						// Adds the run's wall vertices in order, and an index equal to Count adds
						// vertex 0.
						for(j = leastVertex; j <= endingVertex; j++)
						{
							if(j < p_wall.vertices.Count)
								tempShape.AddPoint( ((CMapWallVertex)p_wall.vertices[j]).point);
							else
								tempShape.AddPoint( ((CMapWallVertex)p_wall.vertices[0]).point);
						}

						PointF leftProjection = new PointF(), rightProjection = new PointF(), wallPoint = new PointF();
						PointF point;
						float dx, dy;
						float length;
						float leftAngle, rightAngle;	// of the projection points

						// find projections
						if(endingVertex < p_wall.vertices.Count)
						{
							// The run's last vertex, pushed out along its bearing from the light,
							// gives leftProjection.
							wallPoint.X = (float)((CMapWallVertex)p_wall.vertices[endingVertex]).point.X;
							wallPoint.Y = (float)((CMapWallVertex)p_wall.vertices[endingVertex]).point.Y;
						}
						else
						{
							wallPoint.X = (float)((CMapWallVertex)p_wall.vertices[0]).point.X;
							wallPoint.Y = (float)((CMapWallVertex)p_wall.vertices[0]).point.Y;
						}

						dx = (float)((double)wallPoint.X - (float)this.x);
						dy = (float)((double)wallPoint.Y - (float)this.y);
						length = (float)Math.Sqrt( ( (double)dx*(double)dx) + ( (double)dy*(double)dy ) );
						// Uses currentVertex, the segment being processed when the run closed,
						// whose normal sets the direction. The sign depends on which way the wall
						// faces.
						if(length < 0.001f)
						{	// too close to safely do shadow extention, extrapolate manually
							if(p_wall.facingLeft)
							{
								leftProjection.X = (float)(wallPoint.X + (double)rayDistance*(double)currentVertex.segmentNormal.X);
								leftProjection.Y = (float)(wallPoint.Y + (double)rayDistance*(double)currentVertex.segmentNormal.Y);
							}
							else
							{
								leftProjection.X = (float)(wallPoint.X - (double)rayDistance*(double)currentVertex.segmentNormal.X);
								leftProjection.Y = (float)(wallPoint.Y - (double)rayDistance*(double)currentVertex.segmentNormal.Y);
							}
						}
						else
						{
							// Places the point rayDistance from the light along the
							// light-to-vertex direction. For example, a light at (0,0), a vertex
							// at (30,40) and rayDistance 500 give length 50 and a point at
							// (300,400).
							leftProjection.X = (float) ( (float)this.x + (double)rayDistance*(double)dx/length);
							leftProjection.Y = (float) ( (float)this.y + (double)rayDistance*(double)dy/length);
						}


						// The run's first vertex gives rightProjection in the same way.
						wallPoint.X = (float)((CMapWallVertex)p_wall.vertices[leastVertex]).point.X;
						wallPoint.Y = (float)((CMapWallVertex)p_wall.vertices[leastVertex]).point.Y;

						dx = (float)((double)wallPoint.X - (float)this.x);
						dy = (float)((double)wallPoint.Y - (float)this.y);
						length = (float)Math.Sqrt( ( (double)dx*(double)dx) + ( (double)dy*(double)dy ) );
						if(length < 0.001f)
						{	// too close to safely do shadow extention, extrapolate manually
							if(p_wall.facingLeft)
							{
								rightProjection.X = (float)(wallPoint.X + (double)rayDistance*(double)currentVertex.segmentNormal.X);
								rightProjection.Y = (float)(wallPoint.Y + (double)rayDistance*(double)currentVertex.segmentNormal.Y);
							}
							else
							{
								rightProjection.X = (float)(wallPoint.X - (double)rayDistance*(double)currentVertex.segmentNormal.X);
								rightProjection.Y = (float)(wallPoint.Y - (double)rayDistance*(double)currentVertex.segmentNormal.Y);
							}
						}
						else
						{
							rightProjection.X = (float) ( (float)this.x + (double)rayDistance*(double)dx/length);
							rightProjection.Y = (float) ( (float)this.y + (double)rayDistance*(double)dy/length);
						}

						// Finds the bearing of each projection from the light, the same way
						// GetAngle does, and then wraps negative values by adding 360.
						xDif = (float)((double)leftProjection.X - (float)x);
						yDif = (float)((double)leftProjection.Y - (float)y);
						if(xDif == 0.0)
						{
							if(yDif > 0.0)
								leftAngle = (float) 90.0;
							else
								leftAngle = (float) 270.0;
						}
						else
						{
							leftAngle = (float) (Math.Atan( (double)yDif / (double)xDif )*180.0/(float)Math.PI);
							if(xDif < 0.0 )
								leftAngle = (float) (leftAngle + 180.0);
						}

						xDif = (float)((double)rightProjection.X - (float)x);
						yDif = (float)((double)rightProjection.Y - (float)y);
						if(xDif == 0.0)
						{
							if(yDif > 0.0)
								rightAngle = (float) 90.0;
							else
								rightAngle = (float) 270.0;
						}
						else
						{
							rightAngle = (float) (Math.Atan( (double)yDif / (double)xDif )*180.0/(float)Math.PI);
							if(xDif < 0.0 )
								rightAngle = (float) (rightAngle + 180.0);
						}

						if(leftAngle < 0.0)
							leftAngle = (float) (leftAngle + 360.0 );
						if(rightAngle < 0.0)
							rightAngle = (float) (rightAngle + 360.0 );

						// Unwraps rightAngle so that the left-to-right sweep turns the same way as
						// the run: above leftAngle for left-facing walls, below it otherwise.
						if(p_wall.facingLeft)
						{
							if(leftAngle > rightAngle)
							{
								rightAngle = (float) ( rightAngle + 360.0 );
							}
						}
						else
						{
							if(leftAngle < rightAngle)
							{
								rightAngle = (float) ( rightAngle - 360.0 );
							}
						}
						// now create second polygon to end projected rays
						tempShape.AddPoint( leftProjection );
						// When the arc is wider than 20 degrees, a point is added every 20 degrees
						// on the ray circle, starting 10 in from the near end, so the far edge
						// follows the circle rather than a chord. For example, 30 to 80 adds
						// points at 40 and 60.
						if(Math.Abs((float) ( (double)leftAngle-(double)rightAngle ) )>20.0)
						{
							// add points to make full circle filled
							point = new PointF();
							if(leftAngle < rightAngle)
							{
								for (float angle = (float)(leftAngle + 10.0); angle < rightAngle - 10.0; angle = (float)(angle + 20.0))
								{
									point.X = (float)((float)x + (float)(rayDistance * Math.Cos((double)angle * (float)Math.PI / 180.0)));
									point.Y = (float)((float)y + (float)(rayDistance * Math.Sin((double)angle * (float)Math.PI / 180.0)));
									tempShape.AddPoint(point);
								}
							}
							else
							{
								for (float angle = (float)(leftAngle - 10.0); angle > rightAngle + 10.0; angle = (float)(angle - 20.0))
								{
									point.X = (float)((float)x + (float)(rayDistance * Math.Cos((double)angle * (float)Math.PI / 180.0)));
									point.Y = (float)((float)y + (float)(rayDistance * Math.Sin((double)angle * (float)Math.PI / 180.0)));
									tempShape.AddPoint(point);
								}
							}

						}

						// The polygon runs from the first to the last wall vertex, out to
						// leftProjection, along the arc and back through rightProjection, so it
						// closes on the first vertex.
						tempShape.AddPoint( rightProjection );
						
						// shadow type is what it's light cast on is
						switch (lightType)
						{
							// lightType can only be full, shadowy or darkvision here. A full
							// light's first pass files by lightToDarkness into lightDarknessPaths
							// or lightShadowPaths, and its second pass into
							// shadowLightDarknessPaths or shadowDarknessPaths.
							case defLightType.eFull:
								if (p_wall.lightToDarkness)
								{
									if (!flagShadow)
										lightDarknessPaths.Add(tempShape);
									else
										shadowLightDarknessPaths.Add(tempShape);
								}
								else
								{
									if (!flagShadow)
										lightShadowPaths.Add(tempShape);
									else
										shadowDarknessPaths.Add(tempShape);
								}
								break;
							case defLightType.eShadowy:
								shadowDarknessPaths.Add(tempShape);
								break;
							case defLightType.eDarkvision:
								lightDarknessPaths.Add(tempShape);
								break;
						}
					 

						// Clearing the start lets the next in-range segment open a new run on the
						// same wall.
						startingVertex = -1;
					}
					// recheck variables
					if(redo)
					{	// backup to redo calc on this vertex
						// i-- cancels the loop's i++, so the same segment is tested again, now as
						// the first segment of a new run.
						i--;
					}
					// An open wall stops once the last vertex has been visited; a looped wall ends
					// at the for condition.
					if(p_wall.loop == false && i == p_wall.vertices.Count-1)
					{
						break;
					}
				}
			}

            // continue goes back into the while with flagShadow set, and the second pass then
            // reaches break.
            if (lightType == defLightType.eFull && !flagShadow && !CMapLight.lighting4e)
            {
                flagShadow = true;
                continue;
            }
			break;
		}//END: repeat twice for part in the shadow
	}

	// ***************************
	// CalculateShadows
	//
	// Compute all shadows cast upon map by this light,
	// from the array of walls.
	// ***************************
	public void CalculateShadows(ArrayList p_walls, float p_mapSize10f, defAmbientLightType p_ambientLightType)
	{
		
		// Rebuilds this light's shadows from scratch. Each element of p_walls must be a CMapWall,
		// and each wall adds its own shapes to the lists.
		CMapWall currentWall = null;
	
		ResetShadowPaths();
		IEnumerator myEnumerator = p_walls.GetEnumerator();
		try
		{
			while (myEnumerator.MoveNext())
			{
				currentWall =  (CMapWall)myEnumerator.Current;
				CalculateShadows( currentWall, p_mapSize10f, p_ambientLightType );
			} //END: while
		}
		finally 
		{
			if (myEnumerator is IDisposable)
				((IDisposable)myEnumerator).Dispose();
 		}
	} // END: calculateShadow

	// ***************************
	//
	// InWallBounds
	//
	// Determine whether this wall passes near the light source,
	// in which case it might cut off some of the light, and need to be rendered.
	//
	// ***************************

	public bool InWallBounds(CMapWall p_wall, float p_mapSize10f, bool p_shadowy)
	{
		// maxDistance is half the side of a square centered on the light. The wall passes if its
		// bounding box overlaps that square, even when no segment is actually in reach, because
		// the vertex walk filters those out later.
		int maxDistance;
		switch(this.type)
		{
			case defLightType.eFull:
				if(p_shadowy)
				{	// shadow of light with moonlight
					maxDistance = (int)((double)(radius*4)*p_mapSize10f + 0.5);
				}
				else
				{	// light with moonlight
					maxDistance = (int)((double)(radius*2)*p_mapSize10f + 0.5);
				}
				break;
			case defLightType.eShadowy:
				maxDistance = (int)((double)(radius*2)*p_mapSize10f + 0.5);
				break;
			case defLightType.eDarkvision:
				// 4e lighting reaches one and a half radii, as CalculateShadows casts it.
				maxDistance = (int)((double)(radius*(CMapLight.lighting4e ? 1.5 : 1))*p_mapSize10f + 0.5);
				break;
			default:
				if(p_shadowy)
				{	// shadow of light with moonlight
					maxDistance = (int)((double)(radius*4)*p_mapSize10f + 0.5);
				}
				else
				{	// light with moonlight
					maxDistance = (int)((double)(radius*2)*p_mapSize10f + 0.5);
				}
				break;
		}

		// For example, a light at x=100 with maxDistance 400 rejects a wall whose boundMax.X is
		// -350, because -300 is greater than -350.
		if( (this.x-maxDistance) > p_wall.boundMax.X )
		{
			return(false);
		}
		else if( (this.y-maxDistance) > p_wall.boundMax.Y )
		{
			return(false);
		}
		else if( (this.x+maxDistance) < p_wall.boundMin.X)
		{
			return(false);
		}
		else if ((this.y+maxDistance) < p_wall.boundMin.Y)
		{
			return(false);
		}
		else
			return(true);	// not indifferent

	}

	// ***************************
	//
	// GetAngle
	//
	// ***************************
	public float GetAngle( float p_xOffset, float p_yOffset)
	{
		// Returns a bearing in degrees, measured from +x toward +y and wrapped to be non-negative.
		// For example, (3,3) gives 45 and (-3,3) gives -45 + 180 = 135.
		float angle;

		// With both offsets zero this returns 270, the same as a point straight along -y.
		if(p_xOffset == 0.0)
		{
			if(p_yOffset> 0.0)
				angle = 90;
			else
				angle = 270;
		}
		else
		{
			angle = (float)Math.Atan( (double)p_yOffset / (double)p_xOffset );
			angle = (float) ( angle*180.0/(float)Math.PI );



			if(p_xOffset < 0.0)
			{
				angle = angle+180;
			}
			if(angle < 0.0)
				angle = angle+360;
		}
		
		return(angle);
	}

    /// <summary>
    /// Only managed cleanup happens, through CleanUp; the class declares no finalizer.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
        if (disposing) CleanUp();
    }
    public void Dispose() {
        // SuppressFinalize is called after cleanup, following the standard dispose pattern.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
