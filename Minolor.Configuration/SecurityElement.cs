using System;
using System.Configuration;


namespace Minolor.Configuration
{
   /// <summary>
   /// Security mode
   /// </summary>
   public enum SecurityMode
   {
      UserName,
      Default
   }

   /// <summary>
   /// Security element
   /// </summary>
   public class SecurityElement : ConfigurationElement
   {
      /// <summary>
      /// default db config mode
      /// </summary>
      [ConfigurationProperty("mode", DefaultValue = "Default")]
      public SecurityMode Mode
      {
         // The value is converted from the attribute text by enum name, so "UserName" or "Default"
         // must match the SecurityMode members exactly.
         get { return (SecurityMode)this["mode"]; }
         set { this["mode"] = value; }
      }

      /// <summary>
      /// Database login name
      /// </summary>
      [ConfigurationProperty("userName", DefaultValue = "0")]
      public string UserName
      {
         // When the attribute is absent this returns the text "0", not null or empty.
         get { return (string)this["userName"]; }
         set { this["userName"] = value;}
      }

      /// <summary>
      /// Database area code
      /// </summary>
      [ConfigurationProperty("areaCode", DefaultValue = "0")]
      public string AreaCode
      {
          // Like UserName, this falls back to the text "0" when the attribute is absent.
          get { return (string)this["areaCode"]; }
          set { this["areaCode"] = value; }
      }

      /// <summary>
      /// Database login password
      /// </summary>
      [ConfigurationProperty("password")]
      public string Password
      {
         // There is no default, so an absent attribute gives no password value.
         get { return (string)this["password"]; }
         set { this["password"] = value;}
      }

      /// <summary>
      /// Auth retry
      /// </summary>
      [ConfigurationProperty("authRetry", DefaultValue = false)]
      public bool RetryAuthentication
      {
         get { return (bool)this["authRetry"]; }
         set { this["authRetry"] = value; }
      }

      /// <summary>
      /// Retry delay
      /// </summary>
      [ConfigurationProperty("retryDelay", DefaultValue = "00:00:10")]
      public TimeSpan RetryDelay
      {
         // Parsed as a TimeSpan in hh:mm:ss form; the default "00:00:10" is ten seconds.
         get { return (TimeSpan)this["retryDelay"]; }
         set { this["retryDelay"] = value; }
      }

      /// <summary>
      /// Wait between two security checks of the connection
      /// </summary>
      [ConfigurationProperty("heartBeat", DefaultValue = "00:00:50")]
      public TimeSpan HeartBeat
      {
         get { return (TimeSpan)this["heartBeat"]; }
         set { this["heartBeat"] = value; }
      }
   }
}
