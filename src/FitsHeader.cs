/// <summary>
/// Plain holder of integer date, time and exposure-time fields.
/// </summary>
internal class FitsHeader
{
    public int DateObsYear;
    public int DateObsMonth;
    public int DateObsDay;
    public int DateObsHour;
    public int DateObsMinute;
    public int DateObsSecond;
    public int ExpTime;
}
