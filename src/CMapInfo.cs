using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using GardeRa;

public partial class CMapInfo { // Class to store map information
	public TextureBrush tBrush; // Brush for ambient light
	public Image mapImage; // Map image
	public Int32 mapWidth; // Map page width
	public Int32 mapHeight; // Map page height
	public Int32 mapCenterX; // Map center X
	public Int32 mapCenterY; // Map center Y
	public Int32 mapGridX10; // Grid X10
	public Int32 mapGridY10; // Grid Y10
	public float mapSize10f; // Map size float
	public defGridType gridType; // Map grid type (square, hex rows, etc.)
	public ArrayList icons = new ArrayList();
	public ArrayList markers = new ArrayList();
	public ArrayList effects = new ArrayList();
	public ArrayList infoboxes = new ArrayList();
	public ArrayList sketches = new ArrayList();
	public ArrayList gridRectCorners = new ArrayList();
	public defAmbientLightType ambientLightType; // Ambient light type
	public ArrayList lights = new ArrayList();
	public ArrayList walls = new ArrayList();
	public CMapLight darkvisionSource;
	public ArrayList indicators = new ArrayList();
	public ArrayList shapes = new ArrayList();
	public UInt32 arrowPointQty;
	public PointF[] arrowPoints = new PointF[2];
	public CMapPath path;
	public String fileName; // Map filename (local to this machine)
	public Int32 fileSize; // Map filesize in bytes
	public String fileDate; // Map file date/time
	public CFileItem fileItemRef; // Refers to the map's file item, which includes HashCode
	public static Int32 nextMapID;
	public String campaignNotes;
	public ArrayList PCicons;
	public ArrayList exclusionPaths = new ArrayList();
	public ArrayList rulers = new ArrayList();
	public Boolean eraserVisible;
	public Int32 eraserRadius;
	public Int32 eraserX;
	public Int32 eraserY;
	public TextureBrush paperImageBrush;
	public CCombatInfo combat = new CCombatInfo();
	
	/// <summary>
	/// Darkvision starts as a zero-radius light that is switched off, so it exists before any map
	/// loads.
	/// </summary>
	public CMapInfo() { // Constructor
		path = new CMapPath();
		darkvisionSource = new CMapLight();
		darkvisionSource.radius = 0;
		darkvisionSource.on = false;
		darkvisionSource.type = defLightType.eDarkvision;
		eraserVisible = false;
		paperImageBrush = null;
	}
	
	/// <summary>
	/// Shifts every placed item by the same offset, in tenth units, so they stay aligned with the
	/// map. Any new item list must be added here too, or it will drift.
	/// </summary>
	public void AdjustCoords(Int32 p_X10, Int32 p_Y10) {
		foreach (CMapIcon mapIcon in icons)
			mapIcon.AdjustCoords(p_X10, p_Y10);
		foreach (CMapMarker mapMarker in markers)
			mapMarker.AdjustCoords(p_X10, p_Y10);
		arrowPoints[0].X += p_X10;
		arrowPoints[0].Y += p_Y10;
		arrowPoints[1].X += p_X10;
		arrowPoints[1].Y += p_Y10;
		path.AdjustCoords(p_X10, p_Y10);
		foreach (CMapPath ruler in rulers)
			ruler.AdjustCoords(p_X10, p_Y10);
		foreach (CMapEffect mapEffect in effects)
			mapEffect.AdjustCoords(p_X10, p_Y10);
		foreach (CMapInfoBox mapInfoBox in infoboxes)
			mapInfoBox.AdjustCoords(p_X10, p_Y10);
		foreach (CMapLight mapLight in lights)
			mapLight.AdjustCoords(p_X10, p_Y10);
		foreach (CMapWall mapWall in walls)
			mapWall.AdjustCoords(p_X10, p_Y10);
		foreach (CMapIndicator mapIndicator in indicators)
			mapIndicator.AdjustCoords(p_X10, p_Y10);
		foreach (CMapShape mapShape in shapes)
			mapShape.AdjustCoords(p_X10, p_Y10);
		foreach (CMapSketch mapSketch in sketches)
			mapSketch.AdjustCoords(p_X10, p_Y10);
		foreach (CExclusionPath exclusionPath in exclusionPaths)
			exclusionPath.AdjustCoords(p_X10, p_Y10);
		darkvisionSource.x += p_X10;
		darkvisionSource.y += p_Y10;
	}
	
	/// <summary>
	/// Empties all map content but keeps the lists themselves. The darkvision source is switched
	/// off rather than replaced, because the constructor created it once.
	/// </summary>
	public void ClearLists() {
		icons.Clear();
		markers.Clear();
		effects.Clear();
		exclusionPaths.Clear();
		infoboxes.Clear();
		sketches.Clear();
		gridRectCorners.Clear();
		lights.Clear();
		walls.Clear();
		indicators.Clear();
		shapes.Clear();
		path.Reset();
		rulers.Clear();
		darkvisionSource.on = false;
		eraserVisible = false;
	}
	
	/// <summary>
	/// Writes the map's grid (with the colour and thickness shown), page size and ambient light,
	/// then each list as "name=N" before its N objects, each written by its own Write.
	/// </summary>
	public void Write(StreamWriter p_writer, CMapGridSettings p_gridSettings) {
		p_writer.WriteLine("mapSize10f=" + mapSize10f.ToString(System.Globalization.CultureInfo.InvariantCulture));
		p_writer.WriteLine("mapGridX10=" + mapGridX10);
		p_writer.WriteLine("mapGridY10=" + mapGridY10);
		p_writer.WriteLine("gridType=" + (Int32)gridType);
		p_writer.WriteLine("gridColor=" + p_gridSettings.color.ToArgb());
		p_writer.WriteLine("gridThickness=" + p_gridSettings.thickness);
		p_writer.WriteLine("mapWidth=" + mapWidth);
		p_writer.WriteLine("mapHeight=" + mapHeight);
		p_writer.WriteLine("ambientLight=" + CMapLight.DecodeAmbientLightType(ambientLightType));
		p_writer.WriteLine("icons=" + icons.Count);
		foreach (CMapIcon mapIcon in icons)
			mapIcon.Write(p_writer);
		p_writer.WriteLine("walls=" + walls.Count);
		foreach (CMapWall mapWall in walls)
			mapWall.Write(p_writer);
		p_writer.WriteLine("lights=" + lights.Count);
		foreach (CMapLight mapLight in lights)
			mapLight.Write(p_writer);
		p_writer.WriteLine("shapes=" + shapes.Count);
		foreach (CMapShape mapShape in shapes)
			mapShape.Write(p_writer);
		p_writer.WriteLine("infoboxes=" + infoboxes.Count);
		foreach (CMapInfoBox mapInfoBox in infoboxes)
			mapInfoBox.Write(p_writer);
		p_writer.WriteLine("effects=" + effects.Count);
		foreach (CMapEffect mapEffect in effects)
			mapEffect.Write(p_writer);
	}
	
	/// <summary>
	/// Reads what Write wrote into this map. The page size is read for a blank map only, as a
	/// graphic gives its own. The campaign's next icon id is kept past the icons' ids, and a shown
	/// wall indicator goes into indicators.
	/// </summary>
	public void Read(StreamReader p_reader, CMapGridSettings p_gridSettings, CCampaign p_campaign, CFileRegistry p_fileRegistry) {
		String line, key, value;
		while ((line = p_reader.ReadLine()) != null) {
			key = line.Substring(0, line.IndexOf('='));
			value = line.Substring(key.Length + 1);
			switch (key) {
				case "mapSize10f": mapSize10f = Tools.ToSingle(value); break;
				case "mapGridX10": mapGridX10 = Convert.ToInt32(value); break;
				case "mapGridY10": mapGridY10 = Convert.ToInt32(value); break;
				case "gridType": gridType = (defGridType)Convert.ToInt32(value); break;
				case "gridColor": p_gridSettings.color = Color.FromArgb(Convert.ToInt32(value)); break;
				case "gridThickness": p_gridSettings.thickness = Convert.ToInt32(value); break;
				case "mapWidth": if (fileName == "") mapWidth = Convert.ToInt32(value); break;
				case "mapHeight": if (fileName == "") mapHeight = Convert.ToInt32(value); break;
				case "ambientLight": ambientLightType = CMapLight.ConvertStringToAmbient(value); break;
				case "icons":
					for (Int32 i = Convert.ToInt32(value); i > 0; i--) {
						CMapIcon mapIcon = new CMapIcon();
						mapIcon.Read(p_reader, p_fileRegistry, p_campaign.name);
						icons.Add(mapIcon);
						p_campaign.nextIconID = Math.Max(p_campaign.nextIconID, mapIcon.id + 1);
					}
					break;
				case "walls":
					for (Int32 i = Convert.ToInt32(value); i > 0; i--) {
						CMapWall mapWall = new CMapWall();
						mapWall.Read(p_reader);
						walls.Add(mapWall);
						if (mapWall.indicator.visible)
							indicators.Add(mapWall.indicator);
					}
					break;
				case "lights":
					for (Int32 i = Convert.ToInt32(value); i > 0; i--) {
						CMapLight mapLight = new CMapLight();
						mapLight.Read(p_reader);
						lights.Add(mapLight);
					}
					break;
				case "shapes":
					for (Int32 i = Convert.ToInt32(value); i > 0; i--) {
						CMapShape mapShape = new CMapShape();
						mapShape.Read(p_reader, p_fileRegistry, p_campaign.name);
						shapes.Add(mapShape);
					}
					break;
				case "infoboxes":
					for (Int32 i = Convert.ToInt32(value); i > 0; i--) {
						CMapInfoBox mapInfoBox = new CMapInfoBox();
						mapInfoBox.Read(p_reader);
						infoboxes.Add(mapInfoBox);
					}
					break;
				case "effects":
					for (Int32 i = Convert.ToInt32(value); i > 0; i--) {
						CMapEffect mapEffect = new CMapEffect();
						mapEffect.Read(p_reader);
						effects.Add(mapEffect);
					}
					break;
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the combatant list from ids separated by ';', keeping their order. Empty pieces,
	/// such as the one after a trailing ';', are skipped. Ids with no matching icon are dropped,
	/// and a repeated id adds the icon twice. Non-numeric text makes Convert.ToInt32 throw after
	/// the list has already been cleared.
	/// </summary>
	public void ProcessCombatantList(String p_list) { // Rebuilds Combatants ArrayList from string
		String[] stringArray = p_list.Split(';');
		combat.combatants.Clear();
		foreach (String s in stringArray) {
			if (s != "") {
				foreach (CMapIcon mapIcon in icons) {
					if (mapIcon.id == Convert.ToInt32(s)) {
						CCombatant combatant = new CCombatant();
						combatant.mapIconRef = mapIcon;
						combat.combatants.Add(combatant);
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Each Find method returns the first item with a matching id, or null when there is none.
	/// </summary>
	public CMapIcon FindIcon(Int32 p_id) {
		foreach (CMapIcon mapIcon in icons) {
			if (mapIcon.id == p_id)
				return mapIcon;
		}
		return null;
	}
	
	public CMapInfoBox FindInfoBox(Int32 p_id) {
		foreach (CMapInfoBox mapInfoBox in infoboxes) {
			if (mapInfoBox.id == p_id)
				return mapInfoBox;
		}
		return null;
	}
	
	public CMapMarker FindMarker(Int32 p_id) {
		foreach (CMapMarker mapMarker in markers) {
			if (mapMarker.id == p_id)
				return mapMarker;
		}
		return null;
	}
	
	public CMapEffect FindEffect(Int32 p_id) {
		foreach (CMapEffect mapEffect in effects) {
			if (mapEffect.id == p_id)
				return mapEffect;
		}
		return null;
	}
	
	public CMapLight FindLight(Int32 p_id) {
		foreach (CMapLight mapLight in lights) {
			if (mapLight.id == p_id)
				return mapLight;
		}
		return null;
	}
	
	public CMapIndicator FindIndicator(Int32 p_id) {
		foreach (CMapIndicator mapIndicator in indicators) {
			if (mapIndicator.id == p_id)
				return mapIndicator;
		}
		return null;
	}
	
	public CMapWall FindWall(Int32 p_id) {
		foreach (CMapWall mapWall in walls) {
			if (mapWall.id == p_id)
				return mapWall;
		}
		return null;
	}
	
	public CMapShape FindShape(Int32 p_id) {
		foreach (CMapShape mapShape in shapes) {
			if (mapShape.id == p_id)
				return mapShape;
		}
		return null;
	}
	
	/// <summary>
	/// Every icon starts at -255000, which is below any rolled initiative and matches the floor
	/// used when a round closes. Round 0 makes the first AdvanceTurn only open round 1.
	/// </summary>
	public void StartCombat() {
		combat.inCombat = true;
		combat.combatants.Clear();
		combat.currentCombatantIndex = -1;
		combat.currentCombatantIconID = 0;
		combat.round = 0;
		foreach (CMapIcon icon in icons)
			icon.initRolled = -255000; // Negative initRolled indicates the combatant will not go in combat (e.g. hasn't rolled initiative yet)
	}
	
	public void EndCombat() {
		combat.inCombat = false;
	}
	
	/// <summary>
	/// Ticks timers once per round. Effects already at 0 or less are dropped, and all others lose
	/// one round. Stepping ctr back after RemoveAt keeps the element that slid into that slot from
	/// being skipped.
	/// </summary>
	public void RemoveExpiredSpellEffects() {
		CSpellEffect spellEffect = null;
		for (Int32 ctr = 0; ctr < combat.spellEffects.Count; ctr++) { // Remove expired spell effects
			spellEffect = ((CSpellEffect)(combat.spellEffects[ctr]));
			if (spellEffect.roundsLeft <= 0) {
				combat.spellEffects.RemoveAt(ctr);
				ctr--;
			} else {
				spellEffect.roundsLeft--;
			}
		}
	}
	
	/// <summary>
	/// Announces timers whose initValue is greater than p_minInit and at most p_maxInit. An empty
	/// p_filePath means nothing is logged to file. Timers at 0 rounds are reported as expired, and
	/// the others are reported with a count that is singular at exactly 1.
	/// </summary>
	public void ExpireSpellEffects(RichTextBox p_output, Int32 p_maxInit, Int32 p_minInit, String p_filePath) {
		CSpellEffect spellEffect = null;
		for (Int32 ctr = 0; ctr < combat.spellEffects.Count; ctr++) { // Print any expired spell effects
			spellEffect = ((CSpellEffect)(combat.spellEffects[ctr]));
			if ((spellEffect.initValue > p_minInit) && (spellEffect.initValue <= p_maxInit)) {
				// Spell effect is flagged for this initiative
				if (spellEffect.roundsLeft == 0) {
					// Spell expired
					if (p_filePath != "")
						Tools.AddToChatControl(p_output, "* [b]Timer '" + spellEffect.spell + "' just expired", true, p_filePath);
					else
						Tools.AddToChatControl(p_output, "* [b]Timer '" + spellEffect.spell + "' just expired");
				} else {
					if (p_filePath != "")
						if (spellEffect.roundsLeft == 1)
							Tools.AddToChatControl(p_output, "* [b]Timer '" + spellEffect.spell + "' " + spellEffect.roundsLeft + " round left", true, p_filePath);
						else
							Tools.AddToChatControl(p_output, "* [b]Timer '" + spellEffect.spell + "' " + spellEffect.roundsLeft + " rounds left", true, p_filePath);
					else if (spellEffect.roundsLeft == 1)
						Tools.AddToChatControl(p_output, "* [b]Timer '" + spellEffect.spell + "' " + spellEffect.roundsLeft + " round left");
					else
						Tools.AddToChatControl(p_output, "* [b]Timer '" + spellEffect.spell + "' " + spellEffect.roundsLeft + " rounds left");
				}
			}
		}		
	}
	
	/// <summary>
	/// Steps to the next living combatant and returns false only when nobody can act. Index -1
	/// means the top of a round, with no one up yet. Round 0 only arms round 1. Every step
	/// announces timers whose initValue lies in the window from the new initiative (exclusive) to
	/// the old one (inclusive). For example, with initiatives 18, 12 and 5, moving from 18 to 12
	/// reports effects at 13 to 18.
	/// </summary>
	public Boolean AdvanceTurn(RichTextBox p_output, String p_filePath) {
		if (combat.round == 0) {
			combat.round = 1;
			combat.currentCombatantIndex = -1;
			combat.currentCombatantIconID = 0;
			return true;
		} else {
			if (combat.currentCombatantIndex == -1) {
				if (combat.combatants.Count > 0) {
					Int32 index = 0;
					foreach (CCombatant combatant in combat.combatants) {
						if (combatant.mapIconRef.combatStatus != defCombatStatus.eOut) {
							combat.currentCombatantIndex = index;
							combat.currentCombatantIconID = combatant.mapIconRef.id;
							// The first turn of a round covers everything above the first
							// combatant's initiative, up to the 255000 ceiling.
							this.ExpireSpellEffects(p_output, 255000, ((CCombatant)(combat.combatants[index])).mapIconRef.initRolled, p_filePath);
							return true;
						}
						index++;
					}
					combat.currentCombatantIconID = 0;
					return false;
				} else {
					combat.currentCombatantIconID = 0;
					return false;
				}
			} else {
				Boolean activeCombatantRemaining = false;
				foreach (CCombatant combatant in combat.combatants)
					if (combatant.mapIconRef.combatStatus != defCombatStatus.eOut)
						activeCombatantRemaining = true;
				if (!activeCombatantRemaining)
					return false;
				
				// If we get this far, there are living combatants
				Int32 ctr = combat.currentCombatantIndex;
				// This loop always ends. A living combatant is known to exist, and reaching the
				// last index returns.
				for (;;) { // infinite loop - don't worry; breaks out when we've selected a living combatant
					// Past the last combatant, the round closes. The rest of the initiative range
					// is announced, timers tick, and the index goes back to -1.
					if (!(ctr < combat.combatants.Count - 1)) { // last item in list (or beyond)
						Int32 fromInit = ((CCombatant)combat.combatants[ctr]).mapIconRef.initRolled;
						combat.round++;
						this.ExpireSpellEffects(p_output, fromInit, -255000, p_filePath);
						RemoveExpiredSpellEffects();
						combat.currentCombatantIndex = -1;
						combat.currentCombatantIconID = 0;
						return true;
					} else {
						Int32 fromInit = ((CCombatant)combat.combatants[ctr]).mapIconRef.initRolled;
						ctr++;
						// Dead combatants are passed over, but the initiative window still slides
						// across them, so their timers are announced.
						this.ExpireSpellEffects(p_output, fromInit, ((CCombatant)combat.combatants[ctr]).mapIconRef.initRolled, p_filePath);
					}
					if (((CCombatant)combat.combatants[ctr]).mapIconRef.combatStatus != defCombatStatus.eOut) {
						combat.currentCombatantIndex = ctr;
						combat.currentCombatantIconID = ((CCombatant)combat.combatants[ctr]).mapIconRef.id;
						return true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns null at the top of a round, when the index is -1.
	/// </summary>
	public CMapIcon GetCurrentCombatantIcon() {
		return (combat.currentCombatantIndex != -1) ? ((CCombatant)(combat.combatants[combat.currentCombatantIndex])).mapIconRef : null;
	}
	
	/// <summary>
	/// Returns true when removing the icon moved the turn on. Removing anyone else only keeps the
	/// current index pointing at the same combatant.
	/// </summary>
	public Boolean RemoveCombatant(CMapIcon p_icon, RichTextBox p_output, String p_filePath) {
		if (p_icon != combat.GetCurrentCombatantIcon()) {
			UInt32 index = 0;
			foreach (CCombatant combatant in combat.combatants) {
				if (combatant.mapIconRef == p_icon) {
					// Removing inside the foreach is tolerated only because the method returns
					// right after.
					combat.combatants.Remove(combatant);
					// The index type is unsigned, but both values are non-negative here, so the
					// comparison holds.
					if (index < combat.currentCombatantIndex)
						combat.currentCombatantIndex--;
					return false; // Return false = do not advance turn
				}
				index++;
			}
			return false; // Return false = do not advance turn
		} else { // Removing the current combatant - have to advance first - GFLOM :)
			if (p_filePath != "")
				Tools.AddToChatControl(p_output, "* [b]Turn automatically advanced by removing icon...", true, p_filePath);
			else
				Tools.AddToChatControl(p_output, "* [b]Turn automatically advanced by removing icon...");
			// The turn is advanced before the combatant is removed, so that the next combatant is
			// up. If advancing closes the round, the index stays at -1 and no shift is needed.
			this.AdvanceTurn(p_output, p_filePath);
			UInt32 index = 0;
			foreach (CCombatant combatant in combat.combatants) {
				if (combatant.mapIconRef == p_icon) {
					combat.combatants.Remove(combatant);
					if (combat.currentCombatantIndex != -1) {
						// The new current combatant sat after the removed entry, so its index
						// drops by one.
						if (combat.currentCombatantIndex > index)
							combat.currentCombatantIndex--;
						combat.currentCombatantIconID = (combat.currentCombatantIndex >= 0) ? ((CCombatant)(combat.combatants[combat.currentCombatantIndex])).mapIconRef.id : 0;
					}
					return true; // Return true = advance turn
				}
				index++;
			}
			combat.currentCombatantIconID = (combat.currentCombatantIndex >= 0) ? ((CCombatant)(combat.combatants[combat.currentCombatantIndex])).mapIconRef.id : 0;
			return true; // Return true = advance turn
		}
	}
	
	/// <summary>
	/// Lets a waiting combatant act now. It takes the current combatant's initiative and is
	/// inserted at the current index, so it becomes the one up. The combatants after it are lowered
	/// by one until a strict gap appears. For example, 15(current), 15, 14, 10 with 9 triggering
	/// becomes 15(trig), 14, 13, 10.
	/// </summary>
	public Boolean SetIconTriggeredAction(CMapIcon p_icon) {
		if (combat.inCombat) {
			if (combat.currentCombatantIndex == -1) {
				return false;
			} else {
				UInt32 index = 0;
				CCombatant combatantAbout = null;
				foreach (CCombatant combatant in combat.combatants)
					if (combatant.mapIconRef == p_icon) {
						combatantAbout = combatant;
						break;
					} else {
						index++;
					}
				
				if (combatantAbout != null) {
					// If the combatant we're about (the one in combatantAbout) IS the one that's Up, then don't allow a triggered action
					if (index == combat.currentCombatantIndex)
						return false;
					
					// Flag any expired effects to decrement...
					// Remove the combatantAbout from the list and re-insert it so it appears next up
					// Note the icon will appear under current w/o moving it, if its initiative IDENTICALLY matches that of the current combatant
					combat.combatants.RemoveAt((Int32)index);
					// Removing an entry ahead of the current one shifts the current index down
					// one. This must happen before the current index is read.
					if (index < combat.currentCombatantIndex)
						combat.currentCombatantIndex--;
					combatantAbout.mapIconRef.initRolled = ((CCombatant)combat.combatants[combat.currentCombatantIndex]).mapIconRef.initRolled;
					combat.combatants.Insert(combat.currentCombatantIndex, combatantAbout);
					for (Int32 ctr = combat.currentCombatantIndex + 1; ctr < combat.combatants.Count; ctr++) {
						// Each timer is flagged with the initiative value it had before that value
						// is lowered. The flagged timers are then adjusted once, after the loop.
						combat.FlagSpellsToDecrement(((CCombatant)combat.combatants[ctr]).mapIconRef.initRolled);
						((CCombatant)combat.combatants[ctr]).mapIconRef.initRolled--;
						if ((ctr < combat.combatants.Count - 1) && (((CCombatant)combat.combatants[ctr]).mapIconRef.initRolled > ((CCombatant)combat.combatants[ctr + 1]).mapIconRef.initRolled))
							break;
					}
					combat.currentCombatantIconID = combatantAbout.mapIconRef.id;
					combat.DecrementFlaggedSpells();
					return true;
				} else {
					return false;
				}
			}
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Delays a combatant to act right after the current one. It gets the current initiative minus
	/// 1, and any following exact ties are pushed down one at a time. For example, 12(current), 11,
	/// 10 with a delayed combatant becomes 12, 11(delayed), 10, 9.
	/// </summary>
	public Boolean SetIconEndDelay(CMapIcon p_icon) {
		if (combat.inCombat) {
			if (combat.currentCombatantIndex == -1) {
				return false;
			} else {
				Int32 index = 0;
				CCombatant combatantAbout = null;
				foreach (CCombatant combatant in combat.combatants)
					if (combatant.mapIconRef == p_icon) {
						combatantAbout = combatant;
						break;
					} else {
						index++;
					}
				
				if (combatantAbout != null) {
					// If the combatant we're about (the one in combatantAbout) IS the one that's Up, then don't allow a delay
					if (index == combat.currentCombatantIndex)
						return false;
					
					// Remove the combatantAbout from the list and re-insert it in front of any binding ties
					// Note the icon will appear under current w/o moving it, if its initiative IDENTICALLY matches that of the current combatant
					combat.combatants.RemoveAt(index);
					if (index < combat.currentCombatantIndex)
						combat.currentCombatantIndex--;
					combatantAbout.mapIconRef.initRolled = ((CCombatant)combat.combatants[combat.currentCombatantIndex]).mapIconRef.initRolled - 1;
					combat.combatants.Insert(combat.currentCombatantIndex + 1, combatantAbout);
					// The cascade stops at the first pair that is not tied, so lower combatants
					// keep their values.
					for (Int32 ctr = combat.currentCombatantIndex + 1; ctr < combat.combatants.Count - 1; ctr++) {
						if (((CCombatant)combat.combatants[ctr]).mapIconRef.initRolled == ((CCombatant)combat.combatants[ctr + 1]).mapIconRef.initRolled) {
							combat.FlagSpellsToDecrement(((CCombatant)combat.combatants[ctr + 1]).mapIconRef.initRolled);
							((CCombatant)combat.combatants[ctr + 1]).mapIconRef.initRolled--;
						} else
							break;
					}
					combat.DecrementFlaggedSpells();
					return true;
				} else {
					return false;
				}
			}
		} else {
			return false;
		}
	}
	
	public void SubtractPaths(PictureBox p_picture, Region p_Region, ArrayList p_Shapes, Int32 p_originX, Int32 p_originY, Single p_zoom, Graphics p_G) {
		SubtractPaths(p_picture, p_Region, p_Shapes, p_originX, p_originY, p_zoom, p_G, 0, 0, 0, false, false);
	}
	
	/// <summary>
	/// Excludes each CShape's polygon, mapped to the picture (origin + coordinate / 10 * zoom)
	/// and cut to it, from the region, skipping shapes outside the picture, and counts the shapes
	/// it renders in CShape.renderedQty. The last five arguments change nothing.
	/// </summary>
	public void SubtractPaths(PictureBox p_picture, Region p_Region, ArrayList p_Shapes, Int32 p_originX, Int32 p_originY, Single p_zoom, Graphics p_G, Int32 p_reserved1, Int32 p_reserved2, Int32 p_reserved3, Boolean p_reserved4, Boolean p_reserved5) {
		foreach (CShape shape in p_Shapes) {
			PointF[] polygon = new PointF[shape.points.Count];
			for (Int32 i = 0; i < polygon.Length; i++) {
				PointF point = (PointF)shape.points[i];
				polygon[i] = new PointF(p_originX + point.X / 10 * p_zoom, p_originY + point.Y / 10 * p_zoom);
			}
			polygon = ClipPolygon(polygon, new RectangleF(0, 0, p_picture.Width, p_picture.Height));
			if (polygon.Length < 3)
				continue;
			using (GraphicsPath path = new GraphicsPath()) {
				path.AddPolygon(polygon);
				p_Region.Exclude(path);
			}
			CShape.renderedQty++;
		}
	}
	
	/// <summary>
	/// Cuts a polygon to a rectangle, one side at a time (Sutherland-Hodgman). Regions are kept
	/// within the picture this way, because Mono's GDI+ refuses region operations on shapes much
	/// larger than a screen.
	/// </summary>
	public static PointF[] ClipPolygon(PointF[] p_polygon, RectangleF p_rect) {
		List<PointF> points = new List<PointF>(p_polygon);
		for (Int32 side = 0; side < 4 && points.Count > 0; side++) {
			List<PointF> input = points;
			points = new List<PointF>();
			for (Int32 i = 0; i < input.Count; i++) {
				PointF from = input[(i + input.Count - 1) % input.Count];
				PointF to = input[i];
				if (InsideSide(to, side, p_rect)) {
					if (!InsideSide(from, side, p_rect))
						points.Add(CrossSide(from, to, side, p_rect));
					points.Add(to);
				} else if (InsideSide(from, side, p_rect)) {
					points.Add(CrossSide(from, to, side, p_rect));
				}
			}
		}
		return points.ToArray();
	}
	
	static Boolean InsideSide(PointF p_point, Int32 p_side, RectangleF p_rect) {
		switch (p_side) {
			case 0: return p_point.X >= p_rect.Left;
			case 1: return p_point.X <= p_rect.Right;
			case 2: return p_point.Y >= p_rect.Top;
			default: return p_point.Y <= p_rect.Bottom;
		}
	}
	
	static PointF CrossSide(PointF p_from, PointF p_to, Int32 p_side, RectangleF p_rect) {
		if (p_side < 2) {
			Single x = p_side == 0 ? p_rect.Left : p_rect.Right;
			return new PointF(x, p_from.Y + (p_to.Y - p_from.Y) * (x - p_from.X) / (p_to.X - p_from.X));
		}
		Single y = p_side == 2 ? p_rect.Top : p_rect.Bottom;
		return new PointF(p_from.X + (p_to.X - p_from.X) * (y - p_from.Y) / (p_to.Y - p_from.Y), y);
	}
}
