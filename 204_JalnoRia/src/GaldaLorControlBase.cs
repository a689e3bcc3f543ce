/*
 * Gives a user control a script-callback channel. On render it writes a script block that adds
 * JSON helpers when the browser lacks them and defines _AVEInvoke, which packs a method name and
 * its arguments and posts them back to this control. ASP.NET passes the posted string to
 * RaiseCallbackEvent, which stores it, and then calls GetCallbackResult, which clears it and hands
 * it to ParseJSResquest.ExecuteCallbackMethod for reflective dispatch. The reply returns to
 * _AVEOnCallBack, which calls the client handler named in the request. FindControl is widened to
 * search enclosing naming containers, and ResolveControl exposes that search.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AveJSAnalyzer;
namespace JalnoRia
{
    /// <summary>
    /// Derived controls add public methods for the client to call; methods first declared on this
    /// class or its bases are refused by the dispatcher.
    /// </summary>
    public class GaldaLorControlBase : UserControl, INamingContainer, IControlResolver, ICallbackEventHandler
    {
        /// <summary>
        /// Holds the raw argument only between RaiseCallbackEvent and GetCallbackResult; it is null
        /// at other times.
        /// </summary>
        private string _callbackArgument;

        /// <summary>
        /// The script goes out before the control's own output, so on every render it precedes the
        /// markup.
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            writer.Write("<script>");
            StringBuilder cscode = new StringBuilder();
            // The generated script creates a global JSON object if none exists. f pads single
            // digits, so f(7) gives '07' and f(12) stays 12. Dates then serialize in UTC as
            // YYYY-MM-DDTHH:MM:SSZ, and these toJSON methods are installed only when Date has
            // none.
            cscode.Append(@"
                var _AVEReturnDTO;
                if (!this.JSON) {
                    JSON = {};
                }
                (function () {
                    function f(n) {
                        return n < 10 ? '0' + n : n;
                    }
                    if (typeof Date.prototype.toJSON !== 'function') {
                        Date.prototype.toJSON = function (key) {
                            return this.getUTCFullYear()   + '-' +
                                 f(this.getUTCMonth() + 1) + '-' +
                                 f(this.getUTCDate())      + 'T' +
                                 f(this.getUTCHours())     + ':' +
                                 f(this.getUTCMinutes())   + ':' +
                                 f(this.getUTCSeconds())   + 'Z';
                        };
                        String.prototype.toJSON =
                        Number.prototype.toJSON =
                        Boolean.prototype.toJSON = function (key) {
                            return this.valueOf();
                        };
                    }");
            cscode.Append(@"var cx = /[\u0000\u00ad\u0600-\u0604\u070f\u17b4\u17b5\u200c-\u200f\u2028-\u202f\u2060-\u206f\ufeff\ufff0-\uffff]/g,
");
            // escapable lists every character quote() must escape: backslash, double quote,
            // control characters and the same extra set as cx. Each doubled quote in the verbatim
            // C# string emits one quote in the script.
            cscode.Append(@"escapable = /[\\\""\x00-\x1f\x7f-\x9f\u00ad\u0600-\u0604\u070f\u17b4\u17b5\u200c-\u200f\u2028-\u202f\u2060-\u206f\ufeff\ufff0-\uffff]/g,
");
            cscode.Append(@"gap,
");
            cscode.Append(@"indent,
");
            cscode.Append(@"meta = {    // table of character substitutions
");
            cscode.Append(@"'\b': '\\b',
");
            cscode.Append(@"'\t': '\\t',
");
            cscode.Append(@"'\n': '\\n',
");
            cscode.Append(@"'\f': '\\f',
");
            cscode.Append(@"'\r': '\\r',
");
            cscode.Append(@" '""' : '\\""', 
");
            cscode.Append(@"'\\': '\\\\'
");
            cscode.Append(@"},
");
            cscode.Append(@"rep;
");
            // escapable is a global regex, so test() moves lastIndex forward; resetting it to 0
            // makes each call scan from the start. A string with nothing to escape is just wrapped
            // in double quotes.
            cscode.Append(@"function quote(string) {
                    escapable.lastIndex = 0;
                    return escapable.test(string) ?
");
            cscode.Append(@"'""' + string.replace(escapable, function (a) {
var c = meta[a];
                            return typeof c === 'string' ? c :
                                '\\u' + ('0000' + a.charCodeAt(0).toString(16)).slice(-4);
");
            cscode.Append(@"}) + '""' :
");
            cscode.Append(@"'""' + string + '""';
");
            cscode.Append(@"}
");
            // str serializes holder[key]. It applies toJSON and then a replacer function, and
            // turns non-finite numbers into null. gap grows by indent at each nesting level and is
            // restored from mind on return. In arrays an undefined entry becomes null, while
            // object members that serialize to nothing are dropped, and an array replacer limits
            // which keys are kept. For example, {a:[1,undefined]} gives {"a":[1,null]}.
            cscode.Append(@"
                 function str(key, holder) {
                    var i,          // The loop counter.
                        k,          // The member key.
                        v,          // The member value.
                        length,
                        mind = gap,
                        partial,
                        value = holder[key];
                    if (value && typeof value === 'object' &&
                            typeof value.toJSON === 'function') {
                        value = value.toJSON(key);
                    }
                    if (typeof rep === 'function') {
                        value = rep.call(holder, key, value);
                    }
                    switch (typeof value) {
                    case 'string':
                        return quote(value);

                    case 'number':
                        return isFinite(value) ? String(value) : 'null';

                    case 'boolean':
                    case 'null':
                        return String(value);
                    case 'object':
                        if (!value) {
                            return 'null';
                        }
                        gap += indent;
                        partial = [];
                        if (Object.prototype.toString.apply(value) === '[object Array]') {
                            length = value.length;
                            for (i = 0; i < length; i += 1) {
                                partial[i] = str(i, value) || 'null';
                            }
                            v = partial.length === 0 ? '[]' :
                                gap ? '[\n' + gap +
                                        partial.join(',\n' + gap) + '\n' +
                                            mind + ']' :
                                      '[' + partial.join(',') + ']';
                            gap = mind;
                            return v;
                        }
                        if (rep && typeof rep === 'object') {
                            length = rep.length;
                            for (i = 0; i < length; i += 1) {
                                k = rep[i];
                                if (typeof k === 'string') {
                                    v = str(k, value);
                                    if (v) {
                                        partial.push(quote(k) + (gap ? ': ' : ':') + v);
                                    }
                                }
                            }
                        } else {
                            for (k in value) {
                                if (Object.hasOwnProperty.call(value, k)) {
                                    v = str(k, value);
                                    if (v) {
                                        partial.push(quote(k) + (gap ? ': ' : ':') + v);
                                    }
                                }
                            }
                        }
                        v = partial.length === 0 ? '{}' :
                            gap ? '{\n' + gap + partial.join(',\n' + gap) + '\n' +
                                    mind + '}' : '{' + partial.join(',') + '}';
                        gap = mind;
                        return v;
                    }
                }
                if (typeof JSON.stringify !== 'function') {
                        JSON.stringify = function (value, replacer, space) {
                            var i;
                            gap = '';
                            indent = '';
                            if (typeof space === 'number') {
                                for (i = 0; i < space; i += 1) {
                                    indent += ' ';
                                }
                            } else if (typeof space === 'string') {
                                indent = space;
                            }
                            rep = replacer;
                            if (replacer && typeof replacer !== 'function' &&
                                    (typeof replacer !== 'object' ||
                                     typeof replacer.length !== 'number')) {
                                throw new Error('JSON.stringify');
                            }
                            return str('', {'': value});
                        };
                    }
                    if (typeof JSON.parse !== 'function') {
                        JSON.parse = function (text, reviver) {
                            var j;

                            function walk(holder, key) {
                                var k, v, value = holder[key];
                                if (value && typeof value === 'object') {
                                    for (k in value) {
                                        if (Object.hasOwnProperty.call(value, k)) {
                                            v = walk(value, k);
                                            if (v !== undefined) {
                                                value[k] = v;
                                            } else {
                                                delete value[k];
                                            }
                                        }
                                    }
                                }
                                return reviver.call(holder, key, value);
                            }
                            cx.lastIndex = 0;
                            if (cx.test(text)) {
                                text = text.replace(cx, function (a) {
                                    return '\\u' +
                                        ('0000' + a.charCodeAt(0).toString(16)).slice(-4);
                                });
                            }
                            if (/^[\],:{}\s]*$/.
");
            cscode.Append(@"test(text.replace(/\\(?:[""\\\/bfnrt]|u[0-9a-fA-F]{4})/g, '@').
");
            cscode.Append(@"replace(/""[^""\\\n\r]*""|true|false|null|-?\d+(?:\.\d*)?(?:[eE][+\-]?\d+)?/g, ']').
");
            cscode.Append(@"replace(/(?:^|:|,)(?:\s*\[)+/g, ''))) {
");
            cscode.Append(@"
              j = eval('(' + text + ')');
                            return typeof reviver === 'function' ?
                                walk({'': j}, '') : j;
                        }
                        throw new SyntaxError('JSON.parse');
                    };
                }
            })();
            if (!Object.prototype.toJSONString) {
                Object.prototype.toJSONString = function (filter) {
                    return JSON.stringify(this, filter);
                };
                Object.prototype.parseJSON = function (filter) {
                    return JSON.parse(this, filter);
                };
            }
");
            // _AVEInvoke is the client entry point. handleFunc is the name of the function that
            // receives the reply, and it travels with the caller's ctxVal as {h, c}.
            cscode.Append(@"var handleFuncName;
                            function _AVEInvoke(callFuncName, handleFunc , args, ctxVal)
                            {
	                            handleFuncName = handleFunc;
	                            ctxVal = {h: handleFunc, c: ctxVal};
                                if(args !== undefined){
	                            var	argVal = args.toJSONString();
");
            // Builds argVal with single-quoted keys around the serialized args. callFuncName is
            // spliced in unescaped, so it must contain no single quote. For example,
            // _AVEInvoke('Add','show',[1,2],5) sends {'name':'Add','args':[1,2]}.
            cscode.Append("argVal = \"{'name':'\"+callFuncName+\"','args':\"+argVal+\"}\";\n");
            cscode.Append("}" + "else{" + "argVal = \"{'name':'\"+callFuncName+\"','args':\"+null+\"}\";\n" + "}");
            // Emits the ASP.NET call that posts argVal to this control. The final true makes the
            // request asynchronous; success goes to _AVEOnCallBack with ctxVal as context, and
            // failure goes to _AVEOnErrorOccurs.
            cscode.Append(Page.ClientScript.GetCallbackEventReference(this, "argVal", "_AVEOnCallBack", "ctxVal", "_AVEOnErrorOccurs", true) + "\n");
            cscode.Append("}\n");
            // Keeps the evaluated reply in _AVEReturnDTO, then assembles the call h(c, reply) as
            // text and evaluates it. With the example above and a reply of {"result":3}, it runs
            // show(5,{"result":3}). Because c is inserted as source text, it must read back as the
            // intended expression, such as a number.
            cscode.Append("function _AVEOnCallBack(result,context)" + "{" + "_AVEReturnDTO = eval('(' + result + ')');" + "eval(context.h+'('+context.c+','+result+')');" + @"}
                            function _AVEOnErrorOccurs(err)
                            {
                                window.status = err;
                            }
            ");
            writer.Write(cscode.ToString());
            writer.Write("</script>");
            base.RenderControl(writer);
        }

        /// <summary>
        /// Searches this control's own children first, then asks each enclosing naming container in
        /// turn. The nearest match wins, and null means no container in the chain holds the id.
        /// </summary>
        public override Control FindControl(string id)
        {
            // 1. Look for the control in child controls of the current
            // naming container

            Control ctrl = base.FindControl(id);

            if (ctrl != null)
            {
                return ctrl;
            }

            // 2. If not found, look in the parent
            // naming containers recursively

            for (Control parent = this.NamingContainer; parent != null; parent = parent.NamingContainer)
            {
                ctrl = parent.FindControl(id);

                if (ctrl != null)
                {
                    return ctrl;
                }
            }

            return null;
        }

        /// <summary>
        /// The stored argument is cleared before dispatch so it cannot be reused. An exception
        /// thrown inside the invoked method comes back as an error entry in the reply, not as a
        /// thrown exception.
        /// </summary>
        public string GetCallbackResult()
        {
            string callbackArgument = this._callbackArgument;
            this._callbackArgument = null;
            return ParseJSResquest.ExecuteCallbackMethod(this, callbackArgument);
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            this._callbackArgument = eventArgument;
        }

        /// <summary>
        /// Resolves through the widened FindControl, so ids in enclosing naming containers are
        /// found too.
        /// </summary>
        public Control ResolveControl(string controlId)
        {
            return FindControl(controlId);
        }

    }
}
