/*
 * Reads and edits a SharePoint search schema. It finds which managed properties a crawled property
 * is mapped to, creates or reuses a managed property and maps a crawled property onto it, and adds
 * fixed crawled-property mappings to ModifiedBy and CreatedBy managed properties. Each public
 * method builds its own ServerContext, SearchContext and Schema, so the methods share no state and
 * need no call order. Crawled properties are matched on exact name plus a variant type code picked
 * from a type string or an SPFieldType. Type strings are the strings MainForm.manager returns
 * under MainForm.culture for keys line0 to line3 and line8.
 */
using System.Collections.Generic;

using Microsoft.Office.Server.Search.Administration;
using Microsoft.Office.Server;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace E_Discovery_Tool
{
    /// <summary>
    /// Static helpers only; every schema lookup walks Schema.AllCategories and the crawled
    /// properties of the category whose name equals the string for key line6, or line7 for the
    /// crawled names "8" and "4".
    /// </summary>
    class ManageProperty
    {
        /// <summary>
        /// Get manage property from crawl property.
        /// </summary>
        /// <param name="webApp">The SPWebApplication.</param>
        /// <param name="name">The string of name.</param>
        /// <param name="type">The string of type.</param>
        /// <returns>The list of manage property.</returns>
        public static List<string> GetManageProperty(SPWebApplication webApp, string name, string type, ref bool hasCrawl)
        {
            // Reset first so a caller's earlier value never survives; it turns true only when a
            // crawled property with this name and variant type is found.
            hasCrawl = false;
                List<string> mPropertylist = new List<string>();
                // The search context is reached through the web application, so the schema read is
                // the one serving that application.
                ServerContext context = ServerContext.GetContext(webApp);
                SearchContext searchContext = SearchContext.GetContext(context);
                Schema schema = new Schema(searchContext);

                int Lastpos = name.LastIndexOf("(" + type + ")");

                // The name is compared as given, so any suffix it carries must also be part of the
                // crawled property's name for a match.
                string crawlText = name;

                // Any type string that equals none of the four tested strings keeps 31. A type
                // equal to the line8 string matches none of these branches and so also keeps 31.
                int vType = 31;

                // Equals here is an ordinal, case-sensitive comparison against the localized
                // string, so the caller must pass exactly the text the resource lookup returns for
                // the current culture.
                if (type.Equals(MainForm.manager.GetString("line0", MainForm.culture)))
                {
                    vType = 31;
                }
                else if (type.Equals(MainForm.manager.GetString("line1", MainForm.culture)))
                {
                    vType = 11;
                }
                else if (type.Equals(MainForm.manager.GetString("line2", MainForm.culture)))
                {
                    vType = 64;
                }
                else if (type.Equals(MainForm.manager.GetString("line3", MainForm.culture)))
                {
                    vType = 5;
                }

                // Only the first category whose name equals the line6 string is searched; the
                // break after it means later categories are never visited, even if nothing
                // matched.
                foreach (Category category in schema.AllCategories)
                {
                    if (category.Name.Equals(MainForm.manager.GetString("line6", MainForm.culture)))
                    {
                        foreach (CrawledProperty property in category.GetAllCrawledProperties())
                        {
                            // A crawled property must match both name and variant type; a property
                            // with the same name but another type, say 11 when 31 was asked for,
                            // is passed over.
                            if (property.Name == crawlText && property.VariantType == vType)
                            {
                                // Set before reading mappings, so a crawled property that exists
                                // but has no mapped managed property yields hasCrawl true with an
                                // empty list.
                                hasCrawl = true;

                                foreach (ManagedProperty manageProperty in property.GetMappedManagedProperties())
                                {
                                    mPropertylist.Add(manageProperty.Name);
                                }
                                // Stops at the first matching crawled property; duplicates later
                                // in the category are not read.
                                break;
                            }
                        }
                        break;
                    }
                }
                // An empty list with hasCrawl false means no such crawled property was found in
                // the searched category.
                return mPropertylist;
           
        }

        /// <summary>
        /// Same search as the string overload, but the variant type code comes from the SharePoint
        /// field type instead of a localized type string.
        /// </summary>
        public static List<string> GetManageProperty(SPWebApplication webApp, string name, SPFieldType type, ref bool hasCrawl)
        {
            // Reset first, as in the string overload, so the flag reflects only this search.
            hasCrawl = false;
            List<string> mPropertylist = new List<string>();
            ServerContext context = ServerContext.GetContext(webApp);
            SearchContext searchContext = SearchContext.GetContext(context);
            Schema schema = new Schema(searchContext);

            int Lastpos = name.LastIndexOf("(" + type + ")");

            string crawlText = name;

            int vType = 31;

            // Boolean gives 11, DateTime gives 64, Number, Currency and Integer give 5, and every
            // other field type, listed or not, gives 31.
            switch (type)
            {
                case SPFieldType.Boolean:
                    vType = 11;
                    break;
                case SPFieldType.DateTime:
                    vType = 64;
                    break;

                case SPFieldType.Number:
                case SPFieldType.Currency:
                case SPFieldType.Integer:
                    vType = 5;
                    break;
                case SPFieldType.Note:
                case SPFieldType.Text:
                case SPFieldType.Choice:
                    vType = 31;
                    break;
                default:
                    vType = 31;
                    break;
            }

            // Only the first category named by the line6 string is searched, and the search stops
            // at the first name-and-type match.
            foreach (Category category in schema.AllCategories)
            {
                if (category.Name.Equals(MainForm.manager.GetString("line6", MainForm.culture)))
                {
                    foreach (CrawledProperty property in category.GetAllCrawledProperties())
                    {
                        if (property.Name == crawlText && property.VariantType == vType)
                        {
                            hasCrawl = true;

                            foreach (ManagedProperty manageProperty in property.GetMappedManagedProperties())
                            {
                                mPropertylist.Add(manageProperty.Name);
                            }
                            break;
                        }
                    }
                    break;
                }
            }
            // An empty list with hasCrawl true means the crawled property exists but no managed
            // property is mapped to it.
            return mPropertylist;

        }

        /// <summary>
        /// Returns the managed property's name on success or null if any step throws; the name
        /// argument is replaced by a value derived from crawlName.
        /// </summary>
        public static string CreateManageProperty(SPWebApplication webApp, string name, string crawlName, string type)
        {
            

            // Every exception in the body, whether from schema access, the string handling or the
            // save, ends in the catch and a null return.
            try
            {
                ServerContext context = ServerContext.GetContext(webApp);
                SearchContext searchContext = SearchContext.GetContext(context);
                Schema schema = new Schema(searchContext);

                // crawlName must end with "(" + type + ")". Example: crawlName "ows_Field_A(T)"
                // with type "T" gives Lastpos 11 and leaves "ows_Field_A". Without that suffix
                // LastIndexOf gives -1, Substring throws, and the method returns null.
                int Lastpos = crawlName.LastIndexOf("(" + type + ")");

                crawlName = crawlName.Substring(0, Lastpos);

                // Defaults are 31 and Text, kept for a type string that matches none of the
                // branches below.
                int vType = 31;
                ManagedDataType mLongType = ManagedDataType.Text;
                System.Guid propSet = System.Guid.Empty;

                if (type.Equals(MainForm.manager.GetString("line0", MainForm.culture)))
                {
                    vType = 31;
                    mLongType = ManagedDataType.Text;
                }
                else if (type.Equals(MainForm.manager.GetString("line1", MainForm.culture)))
                {
                    vType = 11;
                    mLongType = ManagedDataType.YesNo;
                }
                else if (type.Equals(MainForm.manager.GetString("line2", MainForm.culture)))
                {
                    vType = 64;
                    mLongType = ManagedDataType.DateTime;
                }
                else if (type.Equals(MainForm.manager.GetString("line3", MainForm.culture)) || type.Equals(MainForm.manager.GetString("line8", MainForm.culture)))
                {
                    vType = 5;
                    mLongType = ManagedDataType.Integer;
                }


                // The outer loop has no break, so every category named by the line6 string is
                // searched and propSet keeps the last match. If nothing matches, propSet stays
                // Guid.Empty and is still used in the mapping below.
                foreach (Category category in schema.AllCategories)
                {
                    if (category.Name.Equals(MainForm.manager.GetString("line6", MainForm.culture)))
                    {
                        foreach (CrawledProperty property in category.GetAllCrawledProperties())
                        {
                            if (property.Name == crawlName && property.VariantType == vType)
                            {
                                propSet = property.Propset;
                                break;
                            }
                        }
                    }
                }


                ManagedPropertyCollection mPropertyCollection = schema.AllManagedProperties;
                ManagedProperty mProperty = null;
                // The managed property name is the stripped crawl name with underscores removed,
                // so "ows_Field_A" becomes "owsFieldA".
                name = crawlName.Replace("_", "");
                // Names of 64 characters or more are cut to their first 60, so a 70-character name
                // keeps 60 and a 63-character name is kept whole.
                if (name.Length >= 64)
                {
                    name = name.Substring(0, 60);
                }

                // An existing managed property of this name is reused; mLongType is applied only
                // when a new one is created, so a reused property keeps its own data type.
                if (!mPropertyCollection.Contains(name))
                {                     
                        mProperty = mPropertyCollection.Create(name, mLongType);
                    
                }
                else
                {
                    mProperty = mPropertyCollection[name];

                }
                // The mapping ties the crawled property's propset, name and variant type to the
                // managed property's PID.
                Mapping mapping = new Mapping(propSet, crawlName, vType, mProperty.PID);

                // The mapping collection is read, extended, handed back with SetMappings and then
                // saved with Update; this is the order that applies the new mapping to the managed
                // property.
                MappingCollection maps = mProperty.GetMappings();
                maps.Add(mapping);
                mProperty.SetMappings(maps);
                mProperty.Update();    
                return mProperty.Name;
            }
            catch(System.Exception e)
            {
                return null;
            }
           
        }

        /// <summary>
        /// Works on the ModifiedBy and CreatedBy managed properties of the search context reached
        /// through the named provider. Each candidate mapping is added only when it is not already
        /// present and its crawled property is found.
        /// </summary>
        public static void AddCreateByAndModifiedBy(string sspName)
        {
            ServerContext context = ServerContext.GetContext(sspName);
            SearchContext searchContext = SearchContext.GetContext(context);
            Schema schema = new Schema(searchContext);
            ManagedPropertyCollection mPropertyCollection = schema.AllManagedProperties;
            ManagedProperty mProperty = null;

           

            // propSet, crawlName, vType and found are shared by every block below, so each block
            // sets its own crawlName and vType before use.
            System.Guid propSet = System.Guid.Empty;
            string crawlName = string.Empty;
            int vType = 31;
            bool found = false;

            #region ModifiedBy
            // When ModifiedBy does not exist, the property is created as Text and the loop below
            // runs; the mapping blocks sit in the else branch and run only when the property
            // already existed.
            if (!mPropertyCollection.Contains("ModifiedBy"))
            {
                    mProperty = mPropertyCollection.Create("ModifiedBy", ManagedDataType.Text);
                    // Unlike the other searches, this loop checks every category and breaks only
                    // the inner loop, so propSet ends with the match from the last category that
                    // has one.
                    foreach (Category category in schema.AllCategories)
                    {
                        foreach (CrawledProperty crawl in category.GetAllCrawledProperties())
                        {
                            if (crawl.Name == "ows_ModifiedBy" && crawl.VariantType == 31)
                            {
                                propSet = crawl.Propset;
                                break;
                            }
                        }
                    }
            }
            else
            {
                // The property already exists, so up to four crawled properties are mapped onto
                // it, each through the same check, search and save sequence.
                mProperty = mPropertyCollection["ModifiedBy"];

                
                    crawlName = "ows_ModifiedBy";
                    vType = 31;
                    // MappingExist skips a crawled property that is already mapped, so running
                    // this method again adds no duplicate mappings.
                    if (!MappingExist(mProperty, crawlName, vType))
                    {
                        foreach (Category category in schema.AllCategories)
                        {
                            if (category.Name.Equals(MainForm.manager.GetString("line6", MainForm.culture)))
                            {                                
                                foreach (CrawledProperty crawl in category.GetAllCrawledProperties())
                                {
                                    if (crawl.Name == crawlName && crawl.VariantType == vType)
                                    {
                                        propSet = crawl.Propset;
                                        found = true;
                                        break;
                                    }
                                }
                                // Only the first category named by the line6 string is searched;
                                // the break applies whether or not the crawled property was found.
                                break;
                            }
                        }
                        // A mapping is added only when the search found the crawled property;
                        // otherwise propSet from an earlier block is left unused.
                        if (found)
                        {
                            Mapping mapping = new Mapping(propSet, crawlName, vType, mProperty.PID);
                            MappingCollection maps = mProperty.GetMappings();
                            maps.Add(mapping);
                            mProperty.SetMappings(maps);
                            mProperty.Update();
                            // found is cleared after each save so the next block starts from false
                            // and cannot reuse this block's result.
                            found = false;
                        } 
                    }

                    
                        // Second candidate for ModifiedBy, searched in the same line6 category.
                        crawlName = "ows_Modified_x0020_By";
                        vType = 31;
                        if (!MappingExist(mProperty, crawlName, vType))
                        {
                            foreach (Category category in schema.AllCategories)
                            {
                                if (category.Name.Equals(MainForm.manager.GetString("line6", MainForm.culture)))
                                {                                    
                                    foreach (CrawledProperty crawl in category.GetAllCrawledProperties())
                                    {
                                        if (crawl.Name == crawlName && crawl.VariantType == vType)
                                        {
                                            propSet = crawl.Propset;
                                            found = true;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            if (found)
                            {
                                Mapping mapping = new Mapping(propSet, crawlName, vType, mProperty.PID);
                                MappingCollection maps = mProperty.GetMappings();
                                maps.Add(mapping);
                                mProperty.SetMappings(maps);
                                mProperty.Update();
                                found = false;
                            }
                        }

                        // This candidate has the crawled name "8" and is searched in the category
                        // named by the line7 string instead of line6.
                        crawlName = "8";
                        vType = 31;
                        if (!MappingExist(mProperty, crawlName, vType))
                        {
                            foreach (Category category in schema.AllCategories)
                            {
                                if (category.Name.Equals(MainForm.manager.GetString("line7", MainForm.culture)))
                                {                                    
                                    foreach (CrawledProperty crawl in category.GetAllCrawledProperties())
                                    {
                                        if (crawl.Name == crawlName && crawl.VariantType == vType)
                                        {
                                            propSet = crawl.Propset;
                                            found = true;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            if (found)
                            {
                                Mapping mapping = new Mapping(propSet, crawlName, vType, mProperty.PID);
                                MappingCollection maps = mProperty.GetMappings();
                                maps.Add(mapping);
                                mProperty.SetMappings(maps);
                                mProperty.Update();
                                found = false;
                            }
                        }

                        // Fourth candidate for ModifiedBy, again in the line6 category.
                        crawlName = "ows_Last_x0020_Modified";
                        vType = 31;
                        if (!MappingExist(mProperty, crawlName, vType))
                        {
                            foreach (Category category in schema.AllCategories)
                            {
                                if (category.Name.Equals(MainForm.manager.GetString("line6", MainForm.culture)))
                                {                                   
                                    foreach (CrawledProperty crawl in category.GetAllCrawledProperties())
                                    {
                                        if (crawl.Name == crawlName && crawl.VariantType == vType)
                                        {
                                            propSet = crawl.Propset;
                                            found = true;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            if (found)
                            {
                                Mapping mapping = new Mapping(propSet, crawlName, vType, mProperty.PID);
                                MappingCollection maps = mProperty.GetMappings();
                                maps.Add(mapping);
                                mProperty.SetMappings(maps);
                                mProperty.Update();
                                found = false;
                            }
                        }
                    
            }
            #endregion


            #region CreateBy
            // CreatedBy follows the same pattern. Creating it runs a scan of every category for
            // ows_Created_x0020_By, and the mapping blocks in the else branch run only when it
            // already existed.
            if (!mPropertyCollection.Contains("CreatedBy"))
            {
                    mProperty = mPropertyCollection.Create("CreatedBy", ManagedDataType.Text);
                    foreach (Category category in schema.AllCategories)
                    {
                        foreach (CrawledProperty crawl in category.GetAllCrawledProperties())
                        {
                            if (crawl.Name == "ows_Created_x0020_By" && crawl.VariantType == 31)
                            {
                                propSet = crawl.Propset;
                                break;
                            }
                        }
                    }
            }
            else
            {
                mProperty = mPropertyCollection["CreatedBy"];
               
                    // Crawled name "4" is searched in the category named by the line7 string.
                    crawlName = "4";
                    vType = 31;
                    if (!MappingExist(mProperty, crawlName, vType))
                    {
                        foreach (Category category in schema.AllCategories)
                        {
                            if (category.Name.Equals(MainForm.manager.GetString("line7", MainForm.culture)))
                            {
                                foreach (CrawledProperty crawl in category.GetAllCrawledProperties())
                                {
                                    if (crawl.Name == crawlName && crawl.VariantType == vType)
                                    {
                                        propSet = crawl.Propset;
                                        found = true;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        if (found)
                        {
                            Mapping mapping = new Mapping(propSet, crawlName, vType, mProperty.PID);
                            MappingCollection maps = mProperty.GetMappings();
                            maps.Add(mapping);
                            mProperty.SetMappings(maps);
                            mProperty.Update();
                            found = false;
                        }
                    }

                    // Second candidate for CreatedBy, searched in the line6 category.
                    crawlName = "ows_AuthorUserId";
                    vType = 31;
                    if (!MappingExist(mProperty, crawlName, vType))
                    {
                        foreach (Category category in schema.AllCategories)
                        {
                            if (category.Name.Equals(MainForm.manager.GetString("line6", MainForm.culture)))
                            {
                                foreach (CrawledProperty crawl in category.GetAllCrawledProperties())
                                {
                                    if (crawl.Name == crawlName && crawl.VariantType == vType)
                                    {
                                        propSet = crawl.Propset;
                                        found = true;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        if (found)
                        {
                            Mapping mapping = new Mapping(propSet, crawlName, vType, mProperty.PID);
                            MappingCollection maps = mProperty.GetMappings();
                            maps.Add(mapping);
                            mProperty.SetMappings(maps);
                            mProperty.Update();
                            found = false;
                        }
                    }
                
            }
            #endregion

        }

        
        /// <summary>
        /// True when a crawled property with this exact, case-sensitive name and this variant type
        /// is in the list GetMappedCrawledProperties(100) returns for the managed property.
        /// </summary>
        private static bool MappingExist(ManagedProperty mProperty, string name, int type)
        {
            List<CrawledProperty> cPropertyList = mProperty.GetMappedCrawledProperties(100);
            foreach (CrawledProperty cProperty in cPropertyList)
            {
                if (cProperty.Name.Equals(name) && cProperty.VariantType == type)
                {
                    return true;
                }
            }
            return false;
        }

       

        /// <summary>
        /// Accepts ASCII '0' to '9' only; other Unicode digits return false.
        /// </summary>
        private static bool IsNumeric(char c)
        {
            if (c >= '0' && c <= '9')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts ASCII letters a to z and A to Z only; accented and other letters return false.
        /// </summary>
        private static bool IsCharacter(char c)
        {
            if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a type string back onto one of the localized type strings: a match for line2,
        /// line8, line1 or line3 returns that string, and anything else, null included, returns the
        /// line0 string.
        /// </summary>
        public static string GetManagePropertyType(string type)
        {
            string output = MainForm.manager.GetString("line0", MainForm.culture);

            // The static string.Equals accepts null on either side, so a null type falls through
            // every test to the line0 default.
            if (string.Equals(type, MainForm.manager.GetString("line2", MainForm.culture)))
            {
                return MainForm.manager.GetString("line2", MainForm.culture);
            }
            else if (string.Equals(type, MainForm.manager.GetString("line8", MainForm.culture)))
            {
                return MainForm.manager.GetString("line8", MainForm.culture);
            }
            else if (string.Equals(type, MainForm.manager.GetString("line1", MainForm.culture)))
            {
                return MainForm.manager.GetString("line1", MainForm.culture);
            }
            else if (string.Equals(type, MainForm.manager.GetString("line3", MainForm.culture)))
            {
                return MainForm.manager.GetString("line3", MainForm.culture);
            }
            
            return output;
        }

        /// <summary>
        /// Picks the localized type string for a SharePoint field type; field types without a case
        /// keep the line0 string.
        /// </summary>
        public static string GetManagePropertyType(SPFieldType type)
        {
            string output = MainForm.manager.GetString("line0", MainForm.culture);

            switch (type)
            {
                case SPFieldType.DateTime:
                    output = MainForm.manager.GetString("line2", MainForm.culture);
                    break;
                // Integer maps to the line8 string, which CreateManageProperty treats like line3,
                // giving variant type 5 and the Integer managed data type.
                case SPFieldType.Integer:
                    output = MainForm.manager.GetString("line8", MainForm.culture);
                    break;
                case SPFieldType.Boolean:
                    output = MainForm.manager.GetString("line1", MainForm.culture);
                    break;
                // Number and Currency share the line3 string, so a caller cannot tell them apart
                // from the result.
                case SPFieldType.Number:
                case SPFieldType.Currency:
                    output = MainForm.manager.GetString("line3", MainForm.culture);
                    break;
                default:
                    break;
            }

            return output;
        }
    }
}
