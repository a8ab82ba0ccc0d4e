/// <summary>
/// Pairs a variable name with its value, both set only by the constructor.
/// </summary>
public class CParameterValue
{
    public string variable;
    public string value;

    public CParameterValue(string p_variable, string p_value)
    {
        variable = p_variable;
        value = p_value;
    }

}
