public class CSpellEffect
{
	public string spell;				// name of the spell
	public int initValue;				// initial value of spell, to offset info to be added
	/// <summary>
	/// Positive values count remaining rounds.
	/// </summary>
	public int roundsLeft;				// negative means indefinite/permanent
	public bool flagDecrement;			// true of false to decrease spell every round

	public CSpellEffect()
	{
		flagDecrement = false;
	}
}
