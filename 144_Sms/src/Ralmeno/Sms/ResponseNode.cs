/*
 * Plain response data for one node, with the inheritance flag defaulting to the text "True".
 */
using System;

namespace Ralmeno.Sms
{
    class ResponseNode
    {
        public String name;
        public String title;
        public String isInherit = "True";
        public String lockStatus;
        public String fullPath;
        public String typeId;
    }
}
