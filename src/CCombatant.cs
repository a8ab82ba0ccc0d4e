/// <summary>
/// Holds notes for a combatant's map icon and names the icon's combat status, returning "???" for
/// any status not listed.
/// </summary>
public class CCombatant
{
	public CMapIcon mapIconRef;
	public string notes;

	public string StatusString()
	{
		switch(this.mapIconRef.combatStatus)
		{
			case defCombatStatus.eNormal:
				return("Normal");
			case defCombatStatus.eDelaying:
				return("Delaying");
			case defCombatStatus.eReadied:
				return("Readied");
			case defCombatStatus.eOut:
				return("Out");
		}

		return("???");
	}
}
