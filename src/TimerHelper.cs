/*
 * Converts between DateTime values and whole-second counts from 1970-01-01, and formats ages and
 * elapsed times as Chinese text. TimeStamp and MakeTime undo each other to the second, and
 * BirthDay parses a date string and passes it through TimeStamp. Now, by contrast, counts seconds
 * from DateTime's year-1 origin rather than from 1970.
 */
using System;

public class TimerHelper
{

    public TimerHelper()
    {
    }

    /// <summary>
    /// 当前时间戳
    /// </summary>
    /// <returns></returns>
    public static long Now()
    {
        DateTime timeStamp = DateTime.Now;
        TimeSpan ts = new TimeSpan(timeStamp.Ticks);
        // The TimeSpan spans every tick since 0001-01-01, so this value is on a different scale
        // from TimeStamp's. Convert.ToInt64 rounds the fractional seconds to the nearest whole
        // number.
        return Convert.ToInt64(ts.TotalSeconds);
    }

    /// <summary>
    /// 生日转时间戳
    /// </summary>
    /// <param name="yyyymmdd"></param>
    /// <returns></returns>
    public static long BirthDay(string yyyymmdd) {
        // Convert.ToDateTime parses using the current culture and throws FormatException on text
        // it cannot read.
        DateTime timeStamp = Convert.ToDateTime(yyyymmdd);
        return TimeStamp(timeStamp);
    }

    /// <summary>
    /// 从时间戳转为日期格式
    /// </summary>
    /// <param name="timeStamp"></param>
    /// <returns></returns>
    public static DateTime MakeTime(long timeStamp)
    {
        // No time-zone conversion is applied and the result has Kind Unspecified; for example,
        // 86400 gives 00:00:00 on the day after the epoch.
        DateTime time = DateTime.Parse("1970-01-01 00:00:00").AddSeconds(timeStamp);
        return time;
    }


    /// <summary>
    /// 从日期格式转为时间戳
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    public static long TimeStamp(DateTime dateTime)
    {
        // Integer division by 10,000,000 ticks per second drops any partial second; for example,
        // noon on the day after the epoch gives 129600.
        return (dateTime.Ticks - DateTime.Parse("1970-01-01 00:00:00").Ticks) / 10000000;
    }

    /// <summary>
    /// 传入时间返回年龄(几岁,出生时间距今天)
    /// </summary>
    /// <param name="dtBirthday"></param>
    /// <param name="dtNow"></param>
    /// <returns></returns>
    public static string GetAge(DateTime dtBirthday, DateTime dtNow)
    {
        // The result is built from years (岁), months (个月) and days (天); a birthday equal to
        // DateTime.MinValue returns empty.
        string strAge = string.Empty;  // 年龄的字符串表示
        int intYear = 0;            // 岁
        int intMonth = 0;           // 月
        int intDay = 0;             // 天

        // 如果未出生，则直接返回Empty

        if (DateTime.MinValue == dtBirthday)
        {
            return string.Empty;
        }

        // 计算天
        intDay = dtNow.Day - dtBirthday.Day;
        // Worked case: born on the 20th of month 3, with now on the 10th of month 2 five years
        // later. The day difference is -10, so now moves back to month 1, whose 31 days give 21
        // days. The month difference 1-3=-2 becomes 10 and now moves back a year, leaving 4 years.
        // The result is 4岁10个月, with the days omitted.
        if (intDay < 0)
        {
            // 借一个月
            dtNow = dtNow.AddMonths(-1);
            intDay += DateTime.DaysInMonth(dtNow.Year, dtNow.Month);
        }

        // 计算月
        intMonth = dtNow.Month - dtBirthday.Month;
        if (intMonth < 0)
        {
            // 借一年
            intMonth += 12;
            dtNow = dtNow.AddYears(-1);
        }

        // 计算年
        intYear = dtNow.Year - dtBirthday.Year;

        // 拼字符串
        if (intYear >= 1)
        {
            strAge = intYear.ToString() + "岁";
        }

        // Months are shown only up to age 5, and days only under age 1. A count of zero days is
        // added only when nothing else was, so a birthday of today yields 0天.
        if (intMonth > 0 && intYear <= 5)
        {
            strAge = strAge + intMonth.ToString() + "个月";
        }

        if (intDay >= 0 && intYear < 1)
        {
            if (strAge.Length == 0 || intDay > 0)
            {
                strAge = strAge + intDay.ToString() + "天";
            }
        }

        return strAge;
    }

    public string DateStringFromNow(DateTime dt)
    {
        TimeSpan span = DateTime.Now - dt;

        // Thresholds are checked from largest to smallest with strict greater-than, so exactly 7
        // days reads 7天前 through the day branch. A future dt gives a negative span and falls
        // through to 1秒前.
        if (span.TotalDays > 60)
        {
            return dt.ToShortDateString();
        }
        else if (span.TotalDays > 30)
        {
            return "1个月前";
        }
        else if (span.TotalDays > 14)
        {
            return "2周前";
        }
        else if (span.TotalDays > 7)
        {
            return "1周前";
        }
        else if (span.TotalDays > 1)
        {
            return string.Format("{0}天前", (int)Math.Floor(span.TotalDays));
        }
        else if (span.TotalHours > 1)
        {
            return string.Format("{0}小时前", (int)Math.Floor(span.TotalHours));
        }
        else if (span.TotalMinutes > 1)
        {
            return string.Format("{0}分钟前", (int)Math.Floor(span.TotalMinutes));
        }
        else if (span.TotalSeconds >= 1)
        {
            return string.Format("{0}秒前", (int)Math.Floor(span.TotalSeconds));
        }
        else
        {
            return "1秒前";
        }
    }
}
