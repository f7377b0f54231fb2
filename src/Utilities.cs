/*
 * Static helpers that prepare an ODBC connection and build vendor-specific SQL text.
 * GetDataVendorType reads the connection's data source and driver names to choose a DBType.
 * Callers pass that DBType to MakeDateRange and EncloseString so date literals and identifier
 * quoting suit the target database. SetOracleSession fixes the Oracle session's language,
 * territory, timestamp formats and decimal characters, so timestamp casts read text under one
 * known setting. Date strings are parsed with Convert.ToDateTime and rebuilt either as
 * year-month-day or as DD-MON-YYYY text.
 */
using System;
using System.Data.Odbc;
using System.Windows.Forms;

/// <summary>
/// Instances carry no state; every helper is static, and the IDisposable members release nothing.
/// </summary>
class Utilities : IDisposable
{
 public Utilities()
 {
 }

 /// <summary>
 /// Runs five ALTER SESSION statements in order on an already open connection, disposing each
 /// command after it runs. A failure is only shown in a message box and is not rethrown, so the
 /// statements after the failing one are skipped and the caller cannot tell that anything went
 /// wrong.
 /// </summary>
 public static void SetOracleSession(OdbcConnection myConnection)
 {
  OdbcCommand myCommand=null;
  string strLanguageCommand=null;
  string strTerritoryCommand=null;
  string strTimeStampFormatCommand=null;
  string strTimeStampTZFormatCommand=null;
  string strNumericFormatCommand=null;
  try 
  {
   strLanguageCommand="alter session set NLS_LANGUAGE = \'AMERICAN\'";
   strTerritoryCommand="alter session set NLS_TERRITORY= \'AMERICA\'";
   strTimeStampFormatCommand="alter session set NLS_TIMESTAMP_FORMAT = \'DD-MON-RR HH.MI.SSXFF AM\'";
   strTimeStampTZFormatCommand="alter session set NLS_TIMESTAMP_TZ_FORMAT = \'DD-MON-RR HH.MI.SSXFF AM TZR\'";
   strNumericFormatCommand="ALTER SESSION SET NLS_NUMERIC_CHARACTERS = \'.,\'";

   myCommand = new OdbcCommand(strLanguageCommand, myConnection);
   myCommand.ExecuteNonQuery();
   myCommand.Dispose();
   myCommand = new OdbcCommand(strTerritoryCommand, myConnection);
   myCommand.ExecuteNonQuery();
   myCommand.Dispose();
   myCommand = new OdbcCommand(strTimeStampFormatCommand, myConnection);
   myCommand.ExecuteNonQuery();
   myCommand.Dispose();
   myCommand = new OdbcCommand(strTimeStampTZFormatCommand, myConnection);
   myCommand.ExecuteNonQuery();
   myCommand.Dispose();
   myCommand = new OdbcCommand(strNumericFormatCommand, myConnection);
   myCommand.ExecuteNonQuery();
   myCommand.Dispose();
  }
  catch (Exception ex)
  {
   MessageBox.Show(ex.Message);
  }
 }

 /// <summary>
 /// Parses with the current culture and joins year, month and day with dashes, without zero
 /// padding, so month 3 and day 7 end in "-3-7". Unparsable text throws.
 /// </summary>
 public static string ConvertToRMSDateString(string SDt)
 {
  string RetString=null;
  DateTime MyDate;
  
  MyDate=Convert.ToDateTime(SDt);
  RetString=MyDate.Year.ToString();
  RetString+="-";
  RetString+=MyDate.Month.ToString();
  RetString+="-";
  RetString+=MyDate.Day.ToString();
  return RetString;
 }

 /// <summary>
 /// The MySQL branch and the final branch return text that begins with " &gt;= ", so the caller
 /// must already have written the field name in front of it. The Oracle branch writes the quoted
 /// field into both comparisons itself. Every branch covers whole days, from midnight on the start
 /// date to the last second of the end date.
 /// </summary>
 public static string MakeDateRange(DBType dbType, string DateField, string StartDate, string EndDate)
 {
  string RetString=null;
  string strQuote=null;
  if(dbType==DBType.MYSQL)
  {
   RetString=" >= \'";
   RetString+=ConvertToRMSDateString(StartDate);
   RetString+=" 00:00:00\' and ";
   RetString+=DateField;
   RetString+=" <= \'";
   RetString+=ConvertToRMSDateString(EndDate);
   RetString+=" 23:59:59\'";
  }
  else if(dbType==DBType.ORACLE)
  {
   strQuote="\'";
   RetString="cast(\"";
   RetString+=DateField;
   RetString+="\" as timestamp)";
   RetString+=" >= cast(";
   RetString+=strQuote;
   RetString+=ConvertToOracleDate(StartDate, false);
   RetString+=" 12:00:00.000 AM";
   RetString+=strQuote;
   RetString+=" as timestamp)";
   RetString+=" and cast(\"";
   RetString+=DateField;
   RetString+="\" as timestamp)";
   RetString+=" <= cast(";
   RetString+=strQuote;
   RetString+=ConvertToOracleDate(EndDate, false);
   RetString+=" 11:59:59.999 PM";
   RetString+=strQuote;
   RetString+=" as timestamp)";
  }
  else
  {
   // MSSQL literals take single quotes; ACCESS, UNDEFINED and any other value take #.
   if(dbType==DBType.MSSQL)
   {
    strQuote="\'";
   }
   else
   {
    strQuote="#";
   }
   
   RetString=" >= ";
   RetString+=strQuote;
   RetString+=ConvertToUSADate(StartDate, false);
   RetString+=" 00:00:00";
   RetString+=strQuote;
   RetString+=" and \"";
   RetString+=DateField;
   RetString+="\" <= ";
   RetString+=strQuote;
   RetString+=ConvertToUSADate(EndDate, false);
   RetString+=" 23:59:59";
   RetString+=strQuote;
  }
  return RetString; 
 }
 /// <summary>
 /// Reads the first two characters as a 24-hour hour and keeps the rest of the string. AM or PM
 /// comes from bPM, not from the hour. For example, "14:30:00" with bPM true becomes hour 2, padded
 /// to "02", which gives "02:30:00.000 PM". Hour 00 becomes 12.
 /// </summary>
 public static string ConvertToOracleTime(string sTime, bool bPM)
 {
  string RetString;
  int i_hour;
  string str=null;
  RetString=null;
  str=sTime.Substring(0,2);
  i_hour=Convert.ToInt32(str);
  if(i_hour>12)
  {
   i_hour=i_hour-12;
  }
  if(i_hour==0)
  {
   i_hour=12;
  }
  str=Convert.ToString(i_hour);
  if(i_hour<10)
  { 
   str=str.Insert(0,"0");
  }
  RetString=sTime;
  RetString=RetString.Remove(0,2);
  RetString=RetString.Insert(0,str);
  RetString+=".000 ";
  if(bPM)
  {
   RetString+="PM";
  }
  else
  {
   RetString+="AM";
  }
  return RetString;
 }

 /// <summary>
 /// Splits M/D/Y text on slashes without checking that it is a real date, and copies the year as
 /// typed, so "7/4/24" gives "04-JUL-24". A non-numeric month is caught and shown in message boxes,
 /// and the method returns null. Text with no slash gives "-BAD Month-".
 /// </summary>
 public static string ConvertToOracleDateX(string S)
 {
  string RetString, sLoc;
  int i_indexCur,i_month;
  string sDay,sMonth,sYear;
  sDay=null;
  sMonth=null;
  sYear=null;
  sLoc=null;
  RetString=null;
  int iTestDate=0;

  try
  {
   sDay=string.Empty;
   sMonth=string.Empty;
   sYear=string.Empty;
   sLoc=S;
   i_indexCur=sLoc.IndexOf("/");
   if(i_indexCur>0)
   {
    sMonth=sLoc.Substring(0,i_indexCur);
    iTestDate=Convert.ToInt32(sMonth);
    sLoc=sLoc.Remove(0,i_indexCur+1);
    i_indexCur=sLoc.IndexOf("/");
    if(i_indexCur>0)
    {
     sDay=sLoc.Substring(0,i_indexCur);
     sLoc=sLoc.Remove(0,i_indexCur+1);
     sYear=sLoc;
    }
   }
   RetString=sDay;
   if(RetString.Length==1)
   {
    sLoc="0";
    sLoc+=RetString;
    RetString=sLoc;
   }
   RetString+="-";

   // determine the month
   i_month=iTestDate;
   // Shifts the month to a zero-based index for the switch. Months outside 1 to 12 produce "BAD
   // Month" instead of throwing.
   i_month=i_month-1;
   switch(i_month)
   {
    case 0:
     RetString+="JAN";
     break;
    case 1:
     RetString+="FEB";
     break;
    case 2:
     RetString+="MAR";
     break;
    case 3:
     RetString+="APR";
     break;
    case 4:
     RetString+="MAY";
     break;
    case 5:
     RetString+="JUN";
     break;
    case 6:
     RetString+="JUL";
     break;
    case 7:
     RetString+="AUG";
     break;
    case 8:
     RetString+="SEP";
     break;
    case 9:
     RetString+="OCT";
     break;
    case 10:
     RetString+="NOV";
     break;
    case 11:
     RetString+="DEC";
     break;
    default:
     RetString+="BAD Month";
     break;
   }
   RetString+="-";
   RetString+=sYear;
  }
  catch(Exception ex)
  {
   MessageBox.Show(ex.Message);
   MessageBox.Show("Invalid Date found " + S);
  }
  return RetString;
 }
 /// <summary>
 /// Builds DD-MON-YYYY with a two-digit day and a four-digit year. The parsed month is always 1 to
 /// 12, so the switch covers every case. Parse errors are not caught. With bIncludeTime, the
 /// current culture's long time pattern is appended.
 /// </summary>
 public static string ConvertToOracleDate(string S, bool bIncludeTime)
 {
  string RetString=null;
  int i_month;
  DateTime MyDate;
  string sTime=null;

  MyDate=Convert.ToDateTime(S);
  string sLoc=null;
  int i_year;
  int i_day=MyDate.Day;
  RetString=i_day.ToString();
  if(RetString.Length==1)
  {
   sLoc="0";
   sLoc+=RetString;
   RetString=sLoc;
  }
  RetString+="-";

  // determine the month
  i_month=MyDate.Month;
  i_month=i_month-1;
  switch(i_month)
  {
   case 0:
    RetString+="JAN";
    break;
   case 1:
    RetString+="FEB";
    break;
   case 2:
    RetString+="MAR";
    break;
   case 3:
    RetString+="APR";
    break;
   case 4:
    RetString+="MAY";
    break;
   case 5:
    RetString+="JUN";
    break;
   case 6:
    RetString+="JUL";
    break;
   case 7:
    RetString+="AUG";
    break;
   case 8:
    RetString+="SEP";
    break;
   case 9:
    RetString+="OCT";
    break;
   case 10:
    RetString+="NOV";
    break;
   case 11:
    RetString+="DEC";
    break;
  }
  // end of determine month

  RetString+="-";
  i_year=MyDate.Year;
  RetString+=i_year.ToString();
  if(bIncludeTime)
  {
   RetString+=" ";
   sTime=string.Format("{0:T}",MyDate);
   RetString+=sTime;
  }
  return RetString;
 }

 /// <summary>
 /// Ignores bIncludeTime and returns the year-month-day form, so MSSQL and Access literals are not
 /// month/day/year.
 /// </summary>
 public static string ConvertToUSADate(string S, bool bIncludeTime)
 {
  return ConvertToRMSDateString(S);
 }
 /// <summary>
 /// Compares names case-insensitively. The data source is checked for ACCESS before the driver name
 /// is checked, and the first match wins.
 /// </summary>
 public static DBType GetDataVendorType(OdbcConnection myConnection)
 {
  DBType dbType;
  if(myConnection.DataSource.ToUpper().IndexOf("ACCESS")>=0)
  {
   dbType=DBType.ACCESS;
  }
  else if(myConnection.Driver.ToUpper().IndexOf("MYODBC")>=0)
  {
   dbType=DBType.MYSQL;
  }
  else if(myConnection.Driver.ToUpper().IndexOf("SQLSRV")>=0)
  {
   dbType=DBType.MSSQL;
  }
  else if(myConnection.Driver.ToUpper().IndexOf("SQORA")>=0)
  {
   dbType=DBType.ORACLE;
  }
  else
  {
   dbType=DBType.UNDEFINED;
  }
  return dbType;
 }

 /// <summary>
 /// For MSSQL, appending to a null string yields Str unchanged. Oracle wraps the name in double
 /// quotes, and every other type wraps it in backticks.
 /// </summary>
 public static string EncloseString(string Str, DBType dbType)
 {
  string RetString=null;
  switch(dbType)
  {
   case DBType.MSSQL:
    break;
   case DBType.ORACLE:
    break;
   default:
    RetString="`";
    break;
  }
  if(dbType==DBType.ORACLE)
  {
   RetString="\"";
  }
  RetString+=Str;
  switch(dbType)
  {
   case DBType.MSSQL:
    break;
   case DBType.ORACLE:
    break;
   default:
    RetString+="`";
    break;
  }
  if(dbType==DBType.ORACLE)
  {
   RetString+="\"";
  }
  return RetString;
 }

/// <summary>
/// Always wraps the name in backticks, whatever the database.
/// </summary>
public static string EncloseString(string Str)
 {
  string RetString=null;
  RetString="`";

  RetString+=Str;
  RetString+="`";
  return RetString;
 }

  /// <summary>
  /// Writes each character truncated to one signed byte, then a zero terminator. The buffer must
  /// hold str.Length + 1 bytes.
  /// </summary>
  unsafe public static void ToCharP(string str,sbyte *s)
  {
   if(str==string.Empty)
   {
    *s=0;
    return;
   }
   int i=0;
   for(;i<str.Length;i++)
   {
    *(s+i)=(sbyte)Convert.ToChar(str.Substring(i,1));
   }
   *(s+i)=0;
  }
  #region IDisposable Support
  private void CleanUp()
  {
  }
  protected virtual void Dispose(bool disposing)
  {
   if (disposing)
   {
    // dispose managed resources
    CleanUp();
   }
  }
  /// <summary>
  /// Calls Dispose(true), which runs the empty CleanUp, and then suppresses finalization.
  /// </summary>
  public void Dispose()
  {
   Dispose(true);
   GC.SuppressFinalize(this);
  }
  #endregion
}
