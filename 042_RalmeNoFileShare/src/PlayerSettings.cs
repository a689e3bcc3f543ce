/*
 * Holds a video player's height, width and size type, and converts them to and from one XML
 * element that carries them in height, width and type attributes. The string constructor parses
 * that element and ToString writes it back, mapping the type text "default", "16:9", "4:3" and
 * "custom" to and from the PlayerSizeType members.
 */
using System;
using System.Xml;

namespace RalmeNo.FileShare
{
   public class PlayerSettings
    {
       public PlayerSizeType PlayerType;
       /// <summary>
       /// These defaults apply only to the parameterless constructor, because the string
       /// constructor overwrites both.
       /// </summary>
       public int Height = 600;
       public int Width = 480;
       /// <summary>
       /// Keeps the raw type attribute even when it matches no case in the switch; PlayerType then
       /// keeps its prior value.
       /// </summary>
       public string PlayerTypeString = "default";
       public PlayerSettings() { }

       public PlayerSettings(string settings) 
       { 
           if (string.IsNullOrEmpty(settings))
           {
               throw new ArgumentNullException("settings");
           }
           XmlDocument xmldoc = new XmlDocument();
           xmldoc.XmlResolver = null;
           xmldoc.LoadXml(settings);
           // A missing attribute comes back as an empty string, which Convert.ToInt32 rejects with
           // a FormatException, so height and width must both be present and numeric.
           Height = Convert.ToInt32(xmldoc.DocumentElement.GetAttribute("height"));
           Width = Convert.ToInt32(xmldoc.DocumentElement.GetAttribute("width"));
           string type = xmldoc.DocumentElement.GetAttribute("type");
           PlayerTypeString = type;
           switch (type)
           {
               case "default":
                   PlayerType = PlayerSizeType.Default;
                   break;
               case "16:9":
                   PlayerType = PlayerSizeType.Fixed16x9;
                   break;
               case "4:3":
                   PlayerType = PlayerSizeType.Fixed4x3;
                   break;
               case "custom":
                   PlayerType = PlayerSizeType.Custome;
                   break;
               default:
                   break;

           }
       
       }

       public override string ToString()
       {
           string playersetting = string.Empty;
           try
           {
               XmlDocument doc = new XmlDocument();
               doc.LoadXml("<playersetting/>");
               doc.DocumentElement.SetAttribute("height", Height.ToString());
               doc.DocumentElement.SetAttribute("width", Width.ToString());
               string playertype = "";
               switch (PlayerType)
               {
                   case PlayerSizeType.Default:
                       playertype = "default";
                       break;
                   case PlayerSizeType.Fixed16x9:
                       playertype = "16:9";
                       break;
                   case PlayerSizeType.Fixed4x3:
                       playertype = "4:3";
                       break;
                   case PlayerSizeType.Custome:
                       playertype = "custom";
                       break;
                   // Any value outside the four named members is written as "default". For
                   // example, Fixed4x3 with Width 480 and Height 360 gives height="360"
                   // width="480" type="4:3".
                   default:
                       playertype = "default";
                       break;

               }
               doc.DocumentElement.SetAttribute("type", playertype);
               playersetting = doc.DocumentElement.OuterXml;
           }
           catch (Exception)
           {
           }
           return playersetting;
       }

    }
}
