/*
 * Tracks session players and mirrors each one as a node in a player TreeView. When this machine is
 * the GM, each non-GM player also gets a checked node in a sound TreeView. Initialize must supply
 * both controls before AddPlayer, which uses them without null checks. Each Set/Clear method finds
 * the player by userID, changes one flag, then recomputes the node icon from all flags, with
 * typing overriding the rest. ExpireTyping drops typing icons older than six seconds.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa {

public class CPlayerList : IDisposable {
	/// <summary>
	/// CPlayer objects keyed by userID; every lookup stops at the first match.
	/// </summary>
	public ArrayList		players;
	public TreeView			treeControl;
	public TreeView			soundTreeControl;

	public CPlayerList() {
		players = new ArrayList();
		treeControl = null;
		soundTreeControl = null;
	}

	private void SelfDispose() {
		EmptyList();
		if ( players is IDisposable ) {
			((IDisposable)players).Dispose();
		}
		treeControl = null;
		soundTreeControl = null;
	}

	/// <summary>
	/// The uint id is cast to int for comparison, so 4294967295 matches an argument of -1.
	/// </summary>
	public CPlayer FindPlayer( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				return player;
			}
		}
		return null;
	}

	public void Initialize( TreeView p_treeControl, TreeView p_soundTreeControl ) {
		treeControl = p_treeControl;
		soundTreeControl = p_soundTreeControl;
		// Clears the list without removing existing tree nodes; EmptyList does that.
		players.Clear();
	}

	/// <summary>
	/// Removes each player's nodes, then clears both trees completely, so any other nodes go too. A
	/// null control is skipped.
	/// </summary>
	public void EmptyList() {
		if ( treeControl != null ) {
			foreach ( CPlayer player in players ) {
				treeControl.Nodes.Remove( player.node );
			}
			treeControl.Nodes.Clear();
		}
		if ( soundTreeControl != null ) {
			foreach ( CPlayer player in players ) {
				if ( player.soundNode != null ) {
					soundTreeControl.Nodes.Remove( player.soundNode );
				}
			}
			soundTreeControl.Nodes.Clear();
		}

		players.Clear();
	}

	/// <summary>
	/// Tools.ConvertColorStringToArgb turns the color string p_color points to into an ARGB value.
	/// The node key and Tag both carry the userID, and image index 0 is the idle icon.
	/// </summary>
	public unsafe void AddPlayer( string p_name,
											uint p_userID,
											SByte* p_color,
											bool p_playerIsGM,
											bool p_thisMachineIsGM,
											bool p_playerIsCoGM
		) {

		CPlayer newPlayer = null;

		newPlayer = new CPlayer();
		newPlayer.name = p_name;
		newPlayer.userID = p_userID;
		newPlayer.color = Color.FromArgb( Tools.ConvertColorStringToArgb( p_color ) );
		newPlayer.node = treeControl.Nodes.Add( Convert.ToString( p_userID ), p_name, 0, 0 );
		newPlayer.node.ForeColor = newPlayer.color;
		newPlayer.node.Tag = p_userID;
		newPlayer.gm = p_playerIsGM;
		newPlayer.coGM = p_playerIsCoGM;
		if ( p_playerIsCoGM || p_playerIsGM ) {
			newPlayer.node.Text = "[GM]" + newPlayer.node.Text;
		}
		// soundNode stays null unless this machine is the GM and the player is not; RemovePlayer
		// and EmptyList check for that.
		if ( ( !p_playerIsGM ) && p_thisMachineIsGM ) {
			newPlayer.soundNode = soundTreeControl.Nodes.Add( Convert.ToString( p_userID ), p_name );
			newPlayer.soundNode.ForeColor = Color.Gray;
			newPlayer.soundNode.Tag = p_userID;
			newPlayer.soundNode.Checked = true;
		}
		players.Add( newPlayer );
	}

	public void RemovePlayer( uint p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( player.userID == p_userID ) {
				treeControl.Nodes.Remove( player.node );
				if ( player.soundNode != null ) {
					soundTreeControl.Nodes.Remove( player.soundNode );
				}
				// Breaking right after Remove matters, because continuing a foreach over a
				// modified ArrayList throws.
				players.Remove( player );
				break;
			}
		}
	}

	public unsafe void SetPlayerColor( uint p_userID, SByte* p_color ) {
		foreach ( CPlayer player in players ) {
			if ( player.userID == p_userID ) {
				player.color = Color.FromArgb( Tools.ConvertColorStringToArgb( p_color ) );
				player.node.ForeColor = player.color;
				break;
			}
		}
	}
	/// <summary>
	/// The text is rebuilt from the name alone, so any download prefix is dropped and the gm flag
	/// is not consulted.
	/// </summary>
	public void SetPlayerCoGM( uint p_userID, bool p_coGM ) {
		foreach ( CPlayer player in players ) {
			if ( player.userID == p_userID ) {
				player.coGM = p_coGM;
				if ( p_coGM ) {
					player.node.Text = "[GM]" + player.name;
				} else {
					player.node.Text = player.name;
				}
				break;
			}
		}
	}
	/// <summary>
	/// Returns true only when the player exists and the old or new value is nonzero, so repeated
	/// zeros report no change. The sign picks the style: 40 shows "(40%)Name", -40 stores 40 and
	/// shows "&lt;40%&gt;Name", and 0 restores the bare name, with "[GM]" if the player is a GM.
	/// </summary>
	public bool SetPlayerDownloadLeft( uint p_userID, int p_percent ) {
		string name = null;
		foreach ( CPlayer player in players ) {
			if ( player.userID == p_userID ) {
				if ( ( player.downloadLeft != 0 ) || ( p_percent != 0 ) ) {
					player.downloadLeft = Math.Abs( p_percent );
					name = player.name;
					if ( player.coGM || player.gm ) {
						name = "[GM]" + name;
					}
					if ( player.downloadLeft > 0 ) {
						if ( p_percent > 0 ) {
							player.node.Text = "(" + player.downloadLeft + "%)" + name;
						} else {
							player.node.Text = "<" + player.downloadLeft + "%>" + name;
						}
					} else {
						player.node.Text = name;
					}
					return true;
				}
				break;
			}
		}
		return false;
	}

	/// <summary>
	/// Icon priority when not typing: disconning 4, sketching 6, revealing 2, pathing 7,
	/// portraitWaiting 3, else 0. Here disconning was just set, so the chain always picks 4.
	/// </summary>
	public void SetDisconning( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				player.disconning = true;
				if ( !player.typing ) {
					if ( player.disconning ) {
						player.node.ImageIndex = 4;
					} else if ( player.sketching ) {
						player.node.ImageIndex = 6;
					} else if ( player.revealing ) {
						player.node.ImageIndex = 2;
					} else if ( player.pathing ) {
						player.node.ImageIndex = 7;
					} else if ( player.portraitWaiting ) {
						player.node.ImageIndex = 3;
					} else {
						player.node.ImageIndex = 0;
					}
				}
				// While typing, ImageIndex keeps the typing icon, and SelectedImageIndex is only
				// synced to it.
				player.node.SelectedImageIndex = player.node.ImageIndex;
				break;
			}
		}
	}

	/// <summary>
	/// Does nothing unless the flag was set. The break sits inside that check, so with the flag
	/// unset the loop goes on over the remaining players.
	/// </summary>
	public void ClearRevealing( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				if ( player.revealing ) {
					player.revealing = false;
					if ( !player.typing ) {
						if ( player.disconning ) {
							player.node.ImageIndex = 4;
						} else if ( player.sketching ) {
							player.node.ImageIndex = 6;
						} else if ( player.revealing ) {
							player.node.ImageIndex = 2;
						} else if ( player.pathing ) {
							player.node.ImageIndex = 7;
						} else if ( player.portraitWaiting ) {
							player.node.ImageIndex = 3;
						} else {
							player.node.ImageIndex = 0;
						}
					}
					player.node.SelectedImageIndex = player.node.ImageIndex;
					break;
				}
			}
		}
	}
	/// <summary>
	/// The flag is set before recomputing, so the icon becomes 2 unless disconning or sketching
	/// outranks it.
	/// </summary>
	public void SetRevealing( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				player.revealing = true;
				if ( !player.typing ) {
					if ( player.disconning ) {
						player.node.ImageIndex = 4;
					} else if ( player.sketching ) {
						player.node.ImageIndex = 6;
					} else if ( player.revealing ) {
						player.node.ImageIndex = 2;
					} else if ( player.pathing ) {
						player.node.ImageIndex = 7;
					} else if ( player.portraitWaiting ) {
						player.node.ImageIndex = 3;
					} else {
						player.node.ImageIndex = 0;
					}
				}
				player.node.SelectedImageIndex = player.node.ImageIndex;
				break;
			}
		}
	}

	public void ClearPathing( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				if ( player.pathing ) {
					player.pathing = false;
					if ( !player.typing ) {
						if ( player.disconning ) {
							player.node.ImageIndex = 4;
						} else if ( player.sketching ) {
							player.node.ImageIndex = 6;
						} else if ( player.revealing ) {
							player.node.ImageIndex = 2;
						} else if ( player.pathing ) {
							player.node.ImageIndex = 7;
						} else if ( player.portraitWaiting ) {
							player.node.ImageIndex = 3;
						} else {
							player.node.ImageIndex = 0;
						}
					}
					player.node.SelectedImageIndex = player.node.ImageIndex;
					break;
				}
			}
		}
	}
	public void SetPathing( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				player.pathing = true;
				if ( !player.typing ) {
					if ( player.disconning ) {
						player.node.ImageIndex = 4;
					} else if ( player.sketching ) {
						player.node.ImageIndex = 6;
					} else if ( player.revealing ) {
						player.node.ImageIndex = 2;
					} else if ( player.pathing ) {
						player.node.ImageIndex = 7;
					} else if ( player.portraitWaiting ) {
						player.node.ImageIndex = 3;
					} else {
						player.node.ImageIndex = 0;
					}
				}
				player.node.SelectedImageIndex = player.node.ImageIndex;
				break;
			}
		}
	}

	public void ClearSketching( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				if ( player.sketching ) {
					player.sketching = false;
					if ( !player.typing ) {
						if ( player.disconning ) {
							player.node.ImageIndex = 4;
						} else if ( player.sketching ) {
							player.node.ImageIndex = 6;
						} else if ( player.revealing ) {
							player.node.ImageIndex = 2;
						} else if ( player.pathing ) {
							player.node.ImageIndex = 7;
						} else if ( player.portraitWaiting ) {
							player.node.ImageIndex = 3;
						} else {
							player.node.ImageIndex = 0;
						}
					}
					player.node.SelectedImageIndex = player.node.ImageIndex;
					break;
				}
			}
		}
	}
	public void SetSketching( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				player.sketching = true;
				if ( !player.typing ) {
					if ( player.disconning ) {
						player.node.ImageIndex = 4;
					} else if ( player.sketching ) {
						player.node.ImageIndex = 6;
					} else if ( player.revealing ) {
						player.node.ImageIndex = 2;
					} else if ( player.pathing ) {
						player.node.ImageIndex = 7;
					} else if ( player.portraitWaiting ) {
						player.node.ImageIndex = 3;
					} else {
						player.node.ImageIndex = 0;
					}
				}
				player.node.SelectedImageIndex = player.node.ImageIndex;
				break;
			}
		}
	}

	public void ClearDisconning( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				if ( player.disconning ) {
					player.disconning = false;
					if ( !player.typing ) {
						if ( player.disconning ) {
							player.node.ImageIndex = 4;
						} else if ( player.sketching ) {
							player.node.ImageIndex = 6;
						} else if ( player.revealing ) {
							player.node.ImageIndex = 2;
						} else if ( player.pathing ) {
							player.node.ImageIndex = 7;
						} else if ( player.portraitWaiting ) {
							player.node.ImageIndex = 3;
						} else {
							player.node.ImageIndex = 0;
						}
					}
					player.node.SelectedImageIndex = player.node.ImageIndex;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Typing overrides every other icon, with 1 for the same channel and 8 otherwise; the start
	/// time feeds ExpireTyping.
	/// </summary>
	public void SetTyping( int p_userID, bool p_sameChannel ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				player.typing = true;
				player.typingStartTime = System.DateTime.Now.Ticks;
				if ( p_sameChannel ) {
					player.node.ImageIndex = 1;
					player.node.SelectedImageIndex = player.node.ImageIndex;
				} else {
					player.node.ImageIndex = 8;
					player.node.SelectedImageIndex = player.node.ImageIndex;
				}
				break;
			}
		}
	}
	/// <summary>
	/// Falls back to the flag-based icon with the same priority as the Set/Clear methods.
	/// </summary>
	public void ClearTyping( int p_userID ) {
		foreach ( CPlayer player in players ) {
			if ( (int)player.userID == p_userID ) {
				player.typing = false;
				player.typingStartTime = System.DateTime.Now.Ticks;
				if ( player.disconning ) {
					player.node.ImageIndex = 4;
				} else if ( player.sketching ) {
					player.node.ImageIndex = 6;
				} else if ( player.revealing ) {
					player.node.ImageIndex = 2;
				} else if ( player.pathing ) {
					player.node.ImageIndex = 7;
				} else if ( player.portraitWaiting ) {
					player.node.ImageIndex = 3;
				} else {
					player.node.ImageIndex = 0;
				}
				player.node.SelectedImageIndex = player.node.ImageIndex;
				break;
			}
		}
	}
	/// <summary>
	/// DateTime ticks are 100 ns, so 60,000,000 ticks is six seconds since the last SetTyping or
	/// ClearTyping.
	/// </summary>
	public void ExpireTyping() {
		long diff;
		long nowTicks = System.DateTime.Now.Ticks;
		foreach ( CPlayer player in players ) {
			if ( player.typing ) {
				diff = nowTicks - player.typingStartTime;
				if ( diff > 60000000 ) {
					player.typing = false;
					// This chain tests pathing before revealing, so a player with both flags gets
					// 7 here but 2 from the other methods.
					if ( player.disconning ) {
						player.node.ImageIndex = 4;
					} else if ( player.sketching ) {
						player.node.ImageIndex = 6;
					} else if ( player.pathing ) {
						player.node.ImageIndex = 7;
					} else if ( player.revealing ) {
						player.node.ImageIndex = 2;
					} else if ( player.portraitWaiting ) {
						player.node.ImageIndex = 3;
					} else {
						player.node.ImageIndex = 0;
					}
					player.node.SelectedImageIndex = player.node.ImageIndex;
				}
			}
		}
	}

	/// <summary>
	/// Matches by name, not userID, with exact case-sensitive comparison. Players absent from
	/// p_playerList turn LightGray, and the others get their own color back.
	/// </summary>
	public void GreyOutMissingPlayers( ArrayList p_playerList ) {
		bool found;
		foreach ( CPlayer player in players ) {
			found = false;
			foreach ( string name in p_playerList ) {
				if ( name == player.name ) {
					found = true;
					break;
				}
			}
			if ( !found ) {
				player.node.ForeColor = Color.LightGray;
			} else {
				player.node.ForeColor = player.color;
			}
		}
	}

	/// <summary>
	/// Undoes GreyOutMissingPlayers by restoring each node's own color.
	/// </summary>
	public void ColorAllPlayers() {
		foreach ( CPlayer player in players ) {
			player.node.ForeColor = player.color;
		}
	}

	// From the IDisposable pattern documentation
	protected virtual void Dispose( bool disposing ) {
		// SelfDispose empties both trees and the list and drops the control references;
		// Dispose(false) does nothing.
		if ( disposing ) {
			SelfDispose();
		}
	}
	public void Dispose() {
		Dispose( true );
		GC.SuppressFinalize( this );
	}
}
}
