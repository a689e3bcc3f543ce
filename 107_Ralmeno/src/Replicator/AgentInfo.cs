/*
 * Describes one agent built from an XML element: host, port, credentials, access mode, load
 * balance, farm and optional web-service proxy settings. The constructor reads the element's
 * attributes, looks up three accounts by ID through AveGetUser and decrypts their passwords with
 * one AveCrypto instance. CompareTo orders agents by Mode and then by LoadBalance. A sort
 * therefore puts lower modes first and, within a mode, higher load balance first. AgentAddress is
 * a smaller serializable record holding only host, port and proxy settings.
 */
using System;
using Ralmeno.Common;
using System.Xml.Serialization;
using System.Xml;

namespace Ralmeno.Replicator
{
    [Serializable]
    public class AgentInfo : IComparable<AgentInfo>
    {
        public bool DefLogin;
        public bool Default;
        public string Domain;
        public string Host;
        public string HostFullName;
        public string Location;
        public string NetDomain;
        public string NetPassword;
        public string NetUser;
        public string Password;
        public int Port;
        public string Type;

        public string User;
        public string Version;
        public string ExtraInfo;

        /// <summary>
        /// Access mode of this Agent.
        /// </summary>
        public int Mode;

        /// <summary>
        /// Identify of this Agent.
        /// </summary>
        public string ID;

        /// <summary>
        /// Set by the constructor. ParseLoadBalance results lie between 0 and 1, but the float and
        /// double parses keep whatever value the attribute holds.
        /// </summary>
        public float LoadBalance;

        public Guid FarmID;
        public string FarmName;

        #region WebService configuration
        public bool EnableProxy;
        public string ProxyUrl = string.Empty;
        public string ProxyDomainName = string.Empty;
        public string ProxyUserName = string.Empty;
        public string ProxyPassword = string.Empty;
        #endregion

        public AgentInfo(XmlElement xe)
        {
            // GetAttribute returns an empty string for a missing attribute, and bool.Parse and
            // int.Parse throw on it. That makes defLogin, default and port required: without them
            // the constructor throws.
            this.DefLogin = bool.Parse(xe.GetAttribute("defLogin"));
            this.Default = bool.Parse(xe.GetAttribute("default"));
            this.Host = xe.GetAttribute("agentName").Trim();
            this.HostFullName = xe.GetAttribute("agentAddress").Trim();
            this.Location = xe.GetAttribute("location");
            // Account details come from AveGetUser by ID, not from the element; only the passwords
            // go through AveCrypto.Decrypt.
            AgentAccountInfo netUserInfo = AveGetUser.GetUserInfo(xe.GetAttribute("netUserInfoId"));
            this.NetDomain = netUserInfo.mDomain;
            AveCrypto crypto = new AveCrypto();
            this.NetPassword = crypto.Decrypt(netUserInfo.mPassword);
            this.NetUser = netUserInfo.mUser;
            this.Port = int.Parse(xe.GetAttribute("port"));
            this.Type = xe.GetAttribute("type");
            AgentAccountInfo userInfo = AveGetUser.GetUserInfo(xe.GetAttribute("userInfoId"));
            this.Domain = userInfo.mDomain;
            this.User = userInfo.mUser;
            this.Password = crypto.Decrypt(userInfo.mPassword);
            this.Version = xe.GetAttribute("version");
            this.ExtraInfo = xe.GetAttribute("extraInfo");

            // Absent optional attributes leave the defaults in place: Mode 0, EnableProxy false,
            // proxy strings empty and ID null.
            if (xe.HasAttribute("mode"))
                this.Mode = int.Parse(xe.GetAttribute("mode"));

            if (xe.HasAttribute("isUseWebService"))
                this.EnableProxy = bool.Parse(xe.GetAttribute("isUseWebService"));

            if (xe.HasAttribute("webServiceURL"))
                this.ProxyUrl = xe.GetAttribute("webServiceURL");

            // The web-service account is fetched unconditionally. Each proxy field below is copied
            // from it only when its matching attribute exists, and that attribute's own text is
            // not used.
            AgentAccountInfo webServiceUserInfo = AveGetUser.GetUserInfo(xe.GetAttribute("webServiceUserInfoId"));

            if (xe.HasAttribute("webServiceDomain"))
                this.ProxyDomainName = webServiceUserInfo.mDomain;

            if (xe.HasAttribute("webServiceUserName"))
                this.ProxyUserName = webServiceUserInfo.mUser;

            if (xe.HasAttribute("webServicePassword"))
            {
                this.ProxyPassword = webServiceUserInfo.mPassword;
                // Decrypting in place leaves the field holding the decrypted value.
                this.ProxyPassword = crypto.Decrypt(this.ProxyPassword);
            }

            if (xe.HasAttribute("id"))
                this.ID = xe.GetAttribute("id");

            // Parsing tries float, then double, then ParseLoadBalance. The outer catch discards
            // any remaining failure, which leaves LoadBalance at 0.
            string singleOrBatchBalance = string.Empty;
            try
            {
                if (xe.HasAttribute("loadBalance"))
                {
                    singleOrBatchBalance = xe.GetAttribute("loadBalance");
                    System.Globalization.CultureInfo clonedCulture = 
                        ((System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone());
                    // NumberStyles.Any includes AllowCurrencySymbol, under which the parser takes
                    // the currency decimal separator as the decimal point. As a result, "0.5"
                    // parses even in cultures that write "0,5".
                    clonedCulture.NumberFormat.CurrencyDecimalSeparator = ".";
                    try
                    {
                        this.LoadBalance = float.Parse(singleOrBatchBalance, System.Globalization.NumberStyles.Any, clonedCulture);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            this.LoadBalance = (float)double.Parse(singleOrBatchBalance, System.Globalization.NumberStyles.Any, clonedCulture);
                        }
                        catch (Exception)
                        {
                            this.LoadBalance = ParseLoadBalance(singleOrBatchBalance);
                        }
                    }
                }
                else
                    AveLogsCache.AddEntry(1, "Creating AgentInfo, There is no property named loadBalance in xe.");
            }
            catch
            {
            }

            if (xe.HasAttribute("farmId"))
            {
                string farmId = xe.GetAttribute("farmId");
                // A malformed non-empty farmId throws from the Guid constructor; unlike the
                // loadBalance parse, nothing here catches it.
                if (string.IsNullOrEmpty(farmId))
                {
                    this.FarmID = Guid.Empty;
                }
                else
                {
                    this.FarmID = new Guid(farmId);
                }
            }

            if (xe.HasAttribute("farmName")) 
                this.FarmName = xe.GetAttribute("farmName");
        }

        /// <summary>
        /// Hand-parses a decimal string into a value clamped to 1. An integer part of 1 or more
        /// returns 1; otherwise the fractional digits are summed up to the first non-digit. For
        /// example, "0.25x" gives 2/10 + 5/100 = 0.25, "3.7" gives 1 and "0" gives 0. A string
        /// starting with '.' makes int.Parse throw, and the constructor's outer catch absorbs that
        /// exception.
        /// </summary>
        private float ParseLoadBalance(string input)
        {
            float balance = 0f;
            int dotIndex = input.IndexOf('.');
            if (dotIndex != -1)
            {
                if (int.Parse(input.Substring(0, dotIndex)) >= 1)
                    return 1f;
                double num2 = 0.0;
                for (int i = dotIndex + 1; i < input.Length; i++)
                {
                    char c = input[i];
                    if ((c > '9') || (c < '0'))
                        break;
                    else
                    {
                        num2 += (c - '0') / Math.Pow(10.0, (double)(i - dotIndex));
                    }
                }
                balance = (float)num2;
            }
            else
            {
                // Without a dot, whole numbers of 1 or more clamp to 1, and anything below 1 gives
                // 0.
                if (long.Parse(input) >= 1L)
                    return 1f;
            }

            return balance;
        }

        #region IComparable<AgentInfo> Members

        /// <summary>
        /// A null other throws. Agents with equal mode and balance compare as 0, so their relative
        /// order after a sort is unspecified.
        /// </summary>
        public int CompareTo(AgentInfo other)
        {
            int result = 0;
            if (this.Mode == other.Mode)
            {
                if (this.LoadBalance.Equals(other.LoadBalance))
                    result = 0;
                else
                    result = this.LoadBalance < other.LoadBalance ? 1 : -1;
            }
            else
                result = this.Mode > other.Mode ? 1 : -1;
            return result;
        }

        #endregion
    }


    /// <summary>
    /// Has no field initializers, so its proxy strings start null rather than empty as in
    /// AgentInfo.
    /// </summary>
    [Serializable]
    public class AgentAddress
    {
        public string Host;
        public int Port;

        #region WebServer configuration
        public bool EnableProxy;
        public string ProxyUrl;
        public string ProxyDomainName;
        public string ProxyUserName;
        public string ProxyPassword;
        #endregion
    }
}
