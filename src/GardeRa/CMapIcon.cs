/*
 * Holds one map token: its combat stats, vision, position, portrait entry and drawing state. It
 * can be filled from a network icon record (ReadPacketInfo) or from key=value save lines (Read).
 * It writes itself back out through PopulatePacket and Send, or through Write. Its portrait is a
 * CFileItem taken from the shared CFileRegistry through InsertFileItem, so icons with the same
 * filename, size and date share one entry. GetHPStatusColor and GetHPStatusString use the same
 * thresholds and must be changed together.
 */
using System;
using System.Drawing;
using System.IO;

namespace GardeRa
{
	public class CMapIcon 
	{
		public int id;
		public int userID;
		public string name;
		public string AC;
		public string speed;
		public uint hitPoints;
		public uint damage;
		public uint nonlethal;
		public uint tempHP;
		public int deadHP;
		public int initMod;
		public uint sizeFt;
		public bool visible;
		public bool pc;
		public bool feature;
		public bool locked;
		public int initRolled;
		public defCombatStatus combatStatus;
		public string conditions;
		public string effects;
		public int x, y;
		
		/// <summary>
		/// The shared registry entry for the portrait, or null when the icon has no image.
		/// </summary>
		public CFileItem fileItemRef;

		public bool highlighted;
		public bool caption;
		public bool selected;
		public int contextMapX, contextMapY;

		public int ULX;
		public int LRX;
		public int ULY;
		public int LRY;
		
		public int initULX;
		public int initLRX;
		public int initULY;
		public int initLRY;

		public long pathTimeEnd;
		/// <summary>
		/// The previous position; AdjustCoords moves it with x and y, and Read sets it equal to x
		/// and y.
		/// </summary>
		public int oldX, oldY;
		public System.Drawing.Color pathColor;
		public bool pathDrawn;
		public int markedID;
		public int cursedID;
		public int quarryID;
		public bool quarried;
		public bool lowLightVision;
		public int darkVisionRange;
		public string tabName;
		public bool tabTypeCharacter;

		public CMapIcon()
		{
			this.highlighted  = false;
			this.caption      = false;
			this.selected     = false;
			this.id           = 0;
			this.damage       = 0;
			this.nonlethal    = 0;
			this.userID       = 0;
			this.hitPoints    = 10;
			this.tempHP       = 0;
			this.deadHP       = -10;
			this.initMod      = 0;
			this.sizeFt       = 5;
			this.AC           = "??";
			this.speed        = "??";
			this.initRolled   = -255000;
			this.visible      = false;
			this.pc           = false;
			this.locked       = false;
			this.feature      = false;
			this.fileItemRef  = null;
			this.combatStatus = defCombatStatus.COMBAT_STATUS_DISABLED;
			this.conditions   = "";
			this.effects      = "";
			this.pathTimeEnd  = System.DateTime.Now.Ticks;
			this.pathDrawn    = false;
			this.markedID     = 0;
			this.cursedID     = 0;
			this.quarryID     = 0;
			this.quarried     = false;
			this.lowLightVision = false;
			this.darkVisionRange = 0;
			this.tabName = "";
			this.tabTypeCharacter = false;
		}
		
		/// <summary>
		/// Shifts both the current and the previous position, so the distance between them stays
		/// the same.
		/// </summary>
		public void AdjustCoords(int p_X10, int p_Y10)
		{
			this.x += p_X10;
			this.y += p_Y10;
			this.oldX += p_X10;
			this.oldY += p_Y10;
		}

		/// <summary>
		/// Picks a colour from damage plus nonlethal, checked against hitPoints + tempHP, in the
		/// same order as GetHPStatusString.
		/// </summary>
		public Color GetHPStatusColor()
		{
			Color tempColor;

			uint bottom1;
			uint bottom2;
			uint bottom3;

			uint hpCombined = this.hitPoints + this.tempHP;

			unchecked
			{
				// bottom1 is half the pool rounded up, bottom2 a quarter rounded down and bottom3
				// three quarters truncated. For 20 HP these are 10, 5 and 15; for 21 HP they are
				// 11, 5 and 15.
				bottom1 = hpCombined - hpCombined/2;
				bottom2 = hpCombined/4;
				bottom3 = (uint)(hpCombined * 0.75);
			}

			if (this.damage + this.nonlethal == 0)
			{
				tempColor = Color.FromArgb(0xFF, 0x00, 0xFF, 0x00);
			}
			else if (this.damage >= (uint)((int)hpCombined - this.deadHP))
			{
				tempColor = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
			}
			else if (this.damage + this.nonlethal > hpCombined)
			{
				tempColor = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
			}
			else if (this.damage + this.nonlethal == hpCombined)
			{
				if (this.nonlethal > 0)
				{
					tempColor = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
				}
				else
				{
					tempColor = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
				}
			}
			else if (this.damage + this.nonlethal >= bottom3)
			{
				tempColor = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
			}
			else if (this.damage + this.nonlethal >= bottom1)
			{
				tempColor = Color.Orange;
			}
			else if (this.damage + this.nonlethal >= bottom2)
			{
				tempColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0x00);
			}
			else
			{
				tempColor = Color.FromArgb(0xFF, 0x00, 0xFF, 0x00);
			}

			return tempColor;
		}

		/// <summary>
		/// With 20 HP, deadHP -10 and total harm t, the results are: t=0 Unscathed; damage ≥ 30
		/// Dead; t &gt; 20 Unconscious; t = 20 Staggered with any nonlethal, otherwise Disabled; t
		/// ≥ 15 Near Death; t ≥ 10 Badly Hurt; t ≥ 5 Hurt; anything else Lightly Hurt.
		/// </summary>
		public string GetHPStatusString()
		{
			string tempStr;

			uint bottom1;
			uint bottom2;
			uint bottom3;

			uint hpCombined = this.hitPoints + this.tempHP;

			unchecked
			{
				bottom1 = hpCombined - hpCombined/2;
				bottom2 = hpCombined/4;
				bottom3 = (uint)(hpCombined * 0.75);
			}

			if (this.damage + this.nonlethal == 0)
			{
				tempStr = "Unscathed";
			}
			else if (this.damage >= (uint)((int)hpCombined - this.deadHP))
			{
				tempStr = "Dead";
			}
			else if (this.damage + this.nonlethal > hpCombined)
			{
				tempStr = "Unconscious";
			}
			else if (this.damage + this.nonlethal == hpCombined)
			{
				if (this.nonlethal > 0)
				{
					tempStr = "Staggered";
				}
				else
				{
					tempStr = "Disabled";
				}
			}
			else if (this.damage + this.nonlethal >= bottom3)
			{
				tempStr = "Near Death";
			}
			else if (this.damage +this.nonlethal >= bottom1)
			{
				tempStr = "Badly Hurt";
			}
			else if (this.damage + this.nonlethal >= bottom2)
			{
				tempStr = "Hurt";
			}
			else
			{
				tempStr = "Lightly Hurt";
			}

			return tempStr;
		}

		/// <summary>
		/// Joins only the parts that are known, separated by "; ". AC 15, unknown speed, 3
		/// nonlethal, 20 HP and 5 damage with detail on give "AC 15; NL 3, hp 15".
		/// </summary>
		public string GetToolTip(bool p_showHPDetail)
		{
			string tempStr = null;

			tempStr = "";
			if (this.AC != "??")
			{
				tempStr = "AC " + this.AC;
			}

			if (this.speed != "??")
			{
				if (tempStr != "")
				{
					tempStr += "; ";
				}
				tempStr += "Spd " + this.speed;
			}

			uint NLTemp;
			int hpTemp;
			if ((this.nonlethal != 0) && (p_showHPDetail))
			{
				if (tempStr != "")
				{
					tempStr += "; ";
				}

				NLTemp = this.nonlethal;
				// The remaining hit points can be negative once damage exceeds hitPoints + tempHP.
				hpTemp = Convert.ToInt32(this.hitPoints + this.tempHP) - Convert.ToInt32(this.damage);
				
				tempStr += "NL " + NLTemp.ToString() + ", hp " + hpTemp.ToString();
			}

			return tempStr;
		}

		/// <summary>
		/// Copies every field from the native icon record. A non-empty filename is looked up in, or
		/// added to, p_fileRegistry, so the icon points at the shared entry for that filename, size
		/// and date.
		/// </summary>
		public unsafe void ReadPacketInfo(Structs.strMsgIconInfo* p_iconInfo, CFileRegistry p_fileRegistry, string p_currentCampaignName)
		{
			this.AC = GardeRa.Tools.CopyCharArrayToString(p_iconInfo->AC);
			this.combatStatus = (defCombatStatus)p_iconInfo->InitStatus;
			this.damage = (uint)p_iconInfo->damage;
			this.darkVisionRange = p_iconInfo->DarkvisionRange;
			this.conditions = GardeRa.Tools.CopyCharArrayToString(p_iconInfo->IconConditions);
			this.effects = GardeRa.Tools.CopyCharArrayToString(p_iconInfo->IconEffects);

			this.hitPoints = (uint)p_iconInfo->hitPoints;
			this.id = p_iconInfo->id;
			this.initMod = p_iconInfo->initMod;
			this.initRolled = p_iconInfo->initRolled;
			this.lowLightVision = (p_iconInfo->LowLightVision != 0);
			this.markedID = p_iconInfo->MarkedID;
			this.cursedID = p_iconInfo->CursedID;
			this.quarryID = p_iconInfo->QuarryID;
			this.name = GardeRa.Tools.CopyCharArrayToString(p_iconInfo->name);
			this.nonlethal = (uint)p_iconInfo->nonlethal;
			this.pc = (p_iconInfo->pc != 0);
			this.locked = (p_iconInfo->@lock != 0);
			this.feature = (p_iconInfo->feature != 0);
			this.sizeFt = (uint)p_iconInfo->sizeFt;
			this.speed = GardeRa.Tools.CopyCharArrayToString(p_iconInfo->speed);
			this.tempHP = (uint)p_iconInfo->tempHP;
			this.deadHP = p_iconInfo->deadHP;
			this.userID = p_iconInfo->userID;
			this.visible = (p_iconInfo->visible != 0);
			this.x = p_iconInfo->x;
			this.y = p_iconInfo->y;
			this.tabTypeCharacter = (p_iconInfo->TabTypeCharacter != 0);
			this.tabName = GardeRa.Tools.CopyCharArrayToString(p_iconInfo->TabName);

			if (GardeRa.Module1.strlen(p_iconInfo->Filename) > 0)
			{
				this.fileItemRef = p_fileRegistry.InsertFileItem(GardeRa.Tools.CopyCharArrayToString(p_iconInfo->Filename), p_iconInfo->Filesize, GardeRa.Tools.CopyCharArrayToString(p_iconInfo->date), (defFileType)p_iconInfo->FileType, p_currentCampaignName);
			}
			else
			{
				this.fileItemRef = null;
			}
		}

		/// <summary>
		/// Builds the record on the stack, which starts zeroed, fills it and sends packet.length
		/// bytes of it.
		/// </summary>
		public unsafe void Send(CClientInfo* p_client)
		{
			Structs.strMsgIconInfo packet = new Structs.strMsgIconInfo();
			this.PopulatePacket(&packet);
			GardeRa.Module1.Send(p_client, &packet, packet.length);
		}

		/// <summary>
		/// Fills an icon record the way ReadPacketInfo reads it; the filename fields stay empty for
		/// an icon without an image.
		/// </summary>
		public unsafe void PopulatePacket(Structs.strMsgIconInfo* p_iconInfo)
		{
			// length is the full record size.
			p_iconInfo->length = sizeof(Structs.strMsgIconInfo);
			p_iconInfo->msgType = defMsgActions.eIconInfo;
			// Each size passed to CopyToField caps the text at one less than that number of
			// characters.
			CopyToField(p_iconInfo->AC, this.AC, 32);
			p_iconInfo->InitStatus = (int)this.combatStatus;
			p_iconInfo->damage = (int)this.damage;
			p_iconInfo->DarkvisionRange = this.darkVisionRange;
			CopyToField(p_iconInfo->IconConditions, this.conditions, 256);
			CopyToField(p_iconInfo->IconEffects, this.effects, 256);

			p_iconInfo->hitPoints = (int)this.hitPoints;
			p_iconInfo->id = this.id;
			p_iconInfo->initMod = this.initMod;
			p_iconInfo->initRolled = this.initRolled;
			p_iconInfo->LowLightVision = this.lowLightVision ? 1 : 0;
			p_iconInfo->MarkedID = this.markedID;
			p_iconInfo->CursedID = this.cursedID;
			p_iconInfo->QuarryID = this.quarryID;
			CopyToField(p_iconInfo->name, this.name, 32);
			p_iconInfo->nonlethal = (int)this.nonlethal;
			p_iconInfo->pc = this.pc ? 1 : 0;
			p_iconInfo->@lock = this.locked ? 1 : 0;
			p_iconInfo->feature = this.feature ? 1 : 0;
			p_iconInfo->sizeFt = (int)this.sizeFt;
			CopyToField(p_iconInfo->speed, this.speed, 32);
			p_iconInfo->tempHP = (int)this.tempHP;
			p_iconInfo->deadHP = this.deadHP;
			p_iconInfo->userID = this.userID;
			p_iconInfo->visible = this.visible ? 1 : 0;
			p_iconInfo->x = this.x;
			p_iconInfo->y = this.y;
			p_iconInfo->TabTypeCharacter = this.tabTypeCharacter ? 1 : 0;
			CopyToField(p_iconInfo->TabName, this.tabName, 64);

			// With no portrait the filename fields are not written; in Send's zeroed record they
			// stay empty, which ReadPacketInfo reads as no image.
			if (this.fileItemRef != null)
			{
				CopyToField(p_iconInfo->Filename, this.fileItemRef.filename, 260);
				p_iconInfo->Filesize = this.fileItemRef.size;
				CopyToField(p_iconInfo->date, this.fileItemRef.date, 64);
				p_iconInfo->FileType = (int)this.fileItemRef.fileType;
			}
		}

		/// <summary>
		/// Writes the values the icon dialogs set, one "key=value" line each, its portrait by the
		/// registry's filename, size and date, then "iconEnd=" last.
		/// </summary>
		public void Write(StreamWriter p_writer)
		{
			p_writer.WriteLine("iconID=" + this.id);
			p_writer.WriteLine("name=" + this.name);
			p_writer.WriteLine("x=" + this.x);
			p_writer.WriteLine("y=" + this.y);
			if (this.fileItemRef != null)
			{
				p_writer.WriteLine("portrait=" + this.fileItemRef.filename);
				p_writer.WriteLine("portraitSize=" + this.fileItemRef.size);
				p_writer.WriteLine("portraitDate=" + this.fileItemRef.date);
			}
			p_writer.WriteLine("pc=" + this.pc);
			p_writer.WriteLine("visible=" + this.visible);
			p_writer.WriteLine("feature=" + this.feature);
			p_writer.WriteLine("locked=" + this.locked);
			p_writer.WriteLine("hitPoints=" + this.hitPoints);
			p_writer.WriteLine("damage=" + this.damage);
			p_writer.WriteLine("nonlethal=" + this.nonlethal);
			p_writer.WriteLine("tempHP=" + this.tempHP);
			p_writer.WriteLine("deadHP=" + this.deadHP);
			p_writer.WriteLine("AC=" + this.AC);
			p_writer.WriteLine("speed=" + this.speed);
			p_writer.WriteLine("initMod=" + this.initMod);
			p_writer.WriteLine("sizeFt=" + this.sizeFt);
			p_writer.WriteLine("lowLightVision=" + this.lowLightVision);
			p_writer.WriteLine("darkVisionRange=" + this.darkVisionRange);
			p_writer.WriteLine("effects=" + this.effects);
			p_writer.WriteLine("markedID=" + this.markedID);
			p_writer.WriteLine("cursedID=" + this.cursedID);
			p_writer.WriteLine("quarryID=" + this.quarryID);
			p_writer.WriteLine("quarried=" + this.quarried);
			p_writer.WriteLine("tabName=" + this.tabName);
			p_writer.WriteLine("tabTypeCharacter=" + this.tabTypeCharacter);
			p_writer.WriteLine("userID=" + this.userID);
			p_writer.WriteLine("iconEnd=");
		}

		/// <summary>
		/// Reads what Write wrote, up to "iconEnd="; the portrait is found in (or added to) the
		/// registry.
		/// </summary>
		public void Read(StreamReader p_reader, CFileRegistry p_fileRegistry, string p_campaignName)
		{
			string line, key, value;
			string portrait = "";
			int portraitSize = 0;
			string portraitDate = "";

			// Stops at "iconEnd=" or at the end of the stream. Split happens at the first '=', so
			// "name=a=b" gives the name "a=b".
			while ((line = p_reader.ReadLine()) != null && line != "iconEnd=")
			{
				key = line.Substring(0, line.IndexOf('='));
				value = line.Substring(key.Length + 1);
				// Unknown keys are skipped. conditions, combatStatus and initRolled are not
				// written, so they keep their constructor values after reading into a new icon.
				switch (key)
				{
					case "iconID": this.id = Convert.ToInt32(value); break;
					case "name": this.name = value; break;
					// Setting oldX along with x leaves the old and new positions equal after a
					// load.
					case "x": this.x = this.oldX = Convert.ToInt32(value); break;
					case "y": this.y = this.oldY = Convert.ToInt32(value); break;
					case "portrait": portrait = value; break;
					case "portraitSize": portraitSize = Convert.ToInt32(value); break;
					case "portraitDate": portraitDate = value; break;
					case "pc": this.pc = value == "True"; break;
					case "visible": this.visible = value == "True"; break;
					case "feature": this.feature = value == "True"; break;
					case "locked": this.locked = value == "True"; break;
					case "hitPoints": this.hitPoints = Convert.ToUInt32(value); break;
					case "damage": this.damage = Convert.ToUInt32(value); break;
					case "nonlethal": this.nonlethal = Convert.ToUInt32(value); break;
					case "tempHP": this.tempHP = Convert.ToUInt32(value); break;
					case "deadHP": this.deadHP = Convert.ToInt32(value); break;
					case "AC": this.AC = value; break;
					case "speed": this.speed = value; break;
					case "initMod": this.initMod = Convert.ToInt32(value); break;
					case "sizeFt": this.sizeFt = Convert.ToUInt32(value); break;
					case "lowLightVision": this.lowLightVision = value == "True"; break;
					case "darkVisionRange": this.darkVisionRange = Convert.ToInt32(value); break;
					case "effects": this.effects = value; break;
					case "markedID": this.markedID = Convert.ToInt32(value); break;
					case "cursedID": this.cursedID = Convert.ToInt32(value); break;
					case "quarryID": this.quarryID = Convert.ToInt32(value); break;
					case "quarried": this.quarried = value == "True"; break;
					case "tabName": this.tabName = value; break;
					case "tabTypeCharacter": this.tabTypeCharacter = value == "True"; break;
					case "userID": this.userID = Convert.ToInt32(value); break;
				}
			}
			// Only a saved portrait line links an image; the entry is created with
			// defFileType.Image unless the registry already has one with the same filename, size
			// and date.
			if (portrait != "")
			{
				this.fileItemRef = p_fileRegistry.InsertFileItem(portrait, portraitSize, portraitDate, defFileType.Image, p_campaignName);
			}
		}

		/// <summary>
		/// Copies at most p_size - 1 characters, so the terminator stays inside the field: a
		/// 32-character name in a 32-byte field keeps 31.
		/// </summary>
		private static unsafe void CopyToField(sbyte* p_field, string p_text, int p_size)
		{
			GardeRa.Tools.CopyStringToCharArray(p_field, p_text.Length < p_size ? p_text : p_text.Substring(0, p_size - 1));
		}
	}
}
