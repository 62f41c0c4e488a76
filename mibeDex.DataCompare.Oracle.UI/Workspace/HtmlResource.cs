/*
 * Holds the HTML, CSS and JavaScript text for the workspace start page as string constants, and
 * hands it out through instance getters that return the same text for any instance. The page
 * template marks its variable parts with $$name$$ tokens, while the smaller session, server and
 * database-GUID templates use string.Format placeholders, so each piece is filled in separately
 * and then spliced into the page. A static constructor computes, once per process, a file URL for
 * an Images folder next to the executing assembly, which GetImagePath returns. None of these
 * methods replace any tokens or placeholders; they only return the raw text.
 */
using System;
using System.IO;
using System.Reflection;

namespace mibeDex.DataCompare.Oracle.UI.Workspace
{
    /// <summary>
    /// Has no instance fields, so creating many instances costs nothing and all of them return
    /// identical strings; the only shared state is the static image path set once by the type
    /// initializer.
    /// </summary>
    internal sealed class HtmlResource
    {
        #region Private data member

        /// <summary>
        /// Full page shell with tokens $$image_path$$, $$databaseTree$$, $$version$$ and
        /// $$sessionHistory$$, which stay verbatim in the returned text. It uses $$ tokens instead
        /// of {n} placeholders because its CSS rules and script bodies contain unescaped braces,
        /// and passing it to string.Format would throw FormatException. The script at the bottom of
        /// the body runs after every element above it exists, and it sizes the tree cell and the
        /// history div once at load. For example, a 700px body with header lines of 6 and 10,
        /// product links 60, separator 8 and bottom 60 gives 700 - 144 - 35 = 521px for the tree
        /// cell.
        /// </summary>
        private const string WORKSPACE_HTML_TEMPLATE = @"
<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<!-- saved from url=(0027)http://www.products.example -->
<html>
	<head>
		<title>mibeDex Data Compare for Oracle</title>
        <style type=""text/css"">
        html,body
        {
            height:100%;
        }            
        html,body,div,span,iframe,h1,h2,h3,h4,h5,h6,p,a,img,ol,ul,li,table,tr,th,td
        {
            margin:0;
            padding:0;
            border:0;
            vertical-align:middle;
            font-family:Tahoma,Arial,Helvetica;
            letter-spacing:0;
        }            
        body
        {
            font-size:100%;
            margin-left: 10px;
            margin-top: 10px;
            background-color: #FFFFFF;
            background-image: url('$$image_path$$/Background.png');
            background-position:bottom right;
            background-repeat:no-repeat;
        }
        a
        {
            font-size:0.8em; 
            text-decoration:none;
            color:#006EB9;
        }
        a:visited
        {
            color:#006EB9
        }
        a:hover
        {
            text-decoration: underline;
        }
        ul
        {
            list-style-type: none;
        }

        table
        {
            border: none;
        }
        td
        {
            vertical-align:top;
        }
        hr 
        {
            border: 0;
            color: #D1E2FC;
            background-color: #D1E2FC;
            height: 1px;
            float:left;
            vertical-align:middle;
            text-align:left; 
            }
        td.separator
        {
            font-size:1px; 
            height:8px;
            overflow:hidden;
            border-top: 1px solid #D1E2FC;             
        }
        table.leftTable
        {
            width:355px;
        }
        td.rightPanel
        {
            width:100%;    
        }

        li.productLinks
        {
            margin-bottom:5px;
        }
        li.genericLinks
        {
            margin-bottom:1px;
        }
        .productImage
        {
            margin-right: 10px;    
            vertical-align:middle;
        }
        .productName
        {
            font-size:1.1em;
            vertical-align:middle;
            color:#6A6A6A
        }
        .groupTitle
        {
            font-size:0.85em;
            vertical-align:middle;
            color:#6A6A6A;
            float:left;
        }
        .divGroup
        {
            margin-left:15px;
            overflow:auto;
            padding-bottom:3px;
        }
        .server
        {    
            margin-left:0px;
            margin-top:5px;    
        }
        .serverImage
        {
            margin-right:2px;
        }
        .serverNode
        {
            border:1px solid transparent;
            vertical-align:middle;
        }
        .serverName
        {
            /*font-size:0.85em;*/
            font-size:0.8em;
            cursor:pointer;
            text-align:left;
            width:220px;
            vertical-align:middle;
        }
        .serverLinks
        {
            width:80px;
            font-size:0.9em;
            text-align:center;
            vertical-align:middle;
        }
        li.database
        {    
            margin-left:25px;
            vertical-align:middle;
        }
        .databaseNode
        {
            border:1px solid transparent;
            vertical-align:middle;
        }        
        .databaseName
        {
            width:230px;
            text-align:left;
            font-size:0.8em;
            cursor:pointer;
            vertical-align:middle; 
        }
        .databaseLinks
        {
            width:53px;
            text-align:center;
            font-size:0.9em;
            vertical-align:middle;
        }

        .treePlusMinus
        {
            color:#6A6A6A; 
            font-size:0.8em;
            cursor:pointer;
            width:8px;
            text-align:center;
        }


        /*top-left td that contains the product logo/name */
        #productTD
        {
            height:90px;
            vertical-align:middle;
        }
        /*left td that contains links and database tree*/
        #leftTD
        {
            border-right: 1px solid #D1E2FC;
        }
        /*the td that contains the app links: New Workspace, Add Database etc*/
        #productLinksTD
        {
            height:60px;
        }
        /*the td the contains the database tree*/
        #treeTD
        {
            height:auto;    
        }
        /*the left-bottom td that contains settings, version etc*/
        #bottomTD
        {
            border-top: 1px solid #D1E2FC; 
            height:60px;
            vertical-align:middle;
        }

        /*the td that contains the history */
        #historyTD
        {
            padding-left:10px;
            vertical-align:top;
        }
        /*the td that history header */
        #historyTitleTD
        {
            width:100%;
            height:32px;
        }
        /*history div*/
        #historyDiv
        {
            overflow:auto; 
            width:99%
        }

        .sessionPanel
        {
            border:1px solid #CCCCCC;
            background-color: #FFFFFF; 
            height:110px; 
            /*width:285px; */
            width:310px;
            font-size:0.8em;             
            float:left; 
            margin-left:7px; 
            margin-bottom:7px;            
            cursor:pointer;
        }
        .sessionTable
        {
            height:100%; 
            width:100%; 
            font-size:1em;
            table-layout:fixed; /*required for ellipses to show*/
        }
        .sessionNameTR
        {
            height:40px;
        }
        .sessionNameTD
        {
            background-color: #F0F8E4;
            border-bottom:1px solid #CCCCCC;             
            text-align:left; 
            padding-left:3px; 
            padding-right:3px; 
            vertical-align:middle; 
            /*font-size:0.85em;*/
            font-family:Verdana, Arial;            
        }
        .sessionLeftDatabaseTD
        {
            border-right:1px solid #CCCCCC; 
            border-bottom:1px solid #CCCCCC;
            text-align:right; 
            vertical-align:middle; 
            padding-right:3px;
            width:50%;
            font-weight:bold;
            font-size:0.85em;
            color:#2A3333;
            text-overflow:ellipsis;
            overflow:hidden;
            white-space:nowrap;
        }
        .sessionRightDatabaseTD
        {
            border-bottom:1px solid #CCCCCC;
            text-align:left; 
            vertical-align:middle; 
            padding-left:3px;
            width:50%;
            font-weight:bold;
            font-size:0.85em;
            color:#2A3333;
            text-overflow:ellipsis;
            overflow:hidden;
            white-space:nowrap;
        }
        .sessionLinksTR
        {
            height:22px;
        }        
        .sessionLinksTD
        {
            text-align:right; 
            padding-right:3px; 
            padding-left:3px;
            vertical-align:middle;
        }
        .sessionLinks
        {
            font-size:1.2em;            
        }
                
        #historyTitleTR
        {
            height:32px;
        }
        #historyTable
        {
            border:0px solid; 
            height:100%; 
            width:100%
        }
        #version
        {
            font-size:0.8em;
            text-align:right;
            vertical-align:middle;
            margin-right:5px; 
            width:50%;
        }
        #headerLine1
        {
            height:6px; 
            font-size:2px; 
            background-color: #FF9949;
        }
        #headerLine2
        {
            height:10px; font-size:2px;
        }

        </style>
        <script type=""text/javascript"" language=""javascript"">
           
            function toggleLinks(element, visible) {
                if (visible)
                    element.style.display = ""inline"";
                else
                    element.style.display = ""none"";
            }

            function toggleTreeElement(element, visible) {
                if (visible) {
                    element.style.border = ""1px solid #FFE8A6"";
                    element.style.backgroundColor = ""#FFF9E7"";
                }
                else {
                    element.style.border = ""1px solid transparent"";
                    element.style.backgroundColor = """";
                }
            }

            function toggleServerLinks(serverId, visible) {

                //--toggle the links
                var element = document.getElementById((""links_"" + serverId));
                toggleLinks(element, visible);

                //--change back color/border etc
                element = document.getElementById((""serverHeader_"" + serverId));
                toggleTreeElement(element, visible);

            }

            function toggleSessionPanel(sessionId, visible) 
            {
                var panelElement = document.getElementById((""panel_"" + sessionId));
                var linksElement = document.getElementById((""session_links_"" + sessionId));

                if (visible) 
                {
                    panelElement.style.borderColor = ""#FFE8A6"";
                    panelElement.style.backgroundColor = ""#FFF9E7"";
                    //linksElement.style.display=""inline"";
                }
                else 
                {
                    panelElement.style.borderColor = ""#CCCCCC"";
                    panelElement.style.backgroundColor = ""#FFFFFF"";
                    //linksElement.style.display = ""none"";
                }
            }

            var heightOffset = 35; /*compensate for title/status bar*/
            function setTreePanelHeight(){
                var headerLine1 = this.document.getElementById('headerLine1');
                var headerLine2 = this.document.getElementById('headerLine2');
                var productLinksTD = this.document.getElementById('productLinksTD');
                var treeSeparatorTD = this.document.getElementById('treeSeparatorTD');
                var bottomTD = this.document.getElementById('bottomTD');

                var treeTDHeight = document.body.clientHeight - (headerLine1.clientHeight + headerLine2.clientHeight + productLinksTD.clientHeight + treeSeparatorTD.clientHeight + bottomTD.clientHeight) - heightOffset;

                //--set the height of tree td
                var treeTD = this.document.getElementById('treeTD');
                if ((treeTD) && (treeTDHeight))
                    treeTD.style.height = treeTDHeight;
            }
            function setHistoryPanelHeight() {
                var headerLine1 = this.document.getElementById('headerLine1');
                var headerLine2 = this.document.getElementById('headerLine2');
                var historyTitleTD = this.document.getElementById('historyTitleTD');

                var height = document.body.clientHeight - (headerLine1.clientHeight + headerLine2.clientHeight + historyTitleTD.clientHeight) - heightOffset;

                //--set the height of tree td
                var historyDiv = this.document.getElementById('historyDiv');
                if ((historyDiv) && (height))
                    historyDiv.style.height = height;
            }

            function encodeString(input) {
                if (input)
                    return input.replace(""\\"", ""\x5C"")
                else
                    return input;
            }
            function showSessionTooltip(sessionId, leftDatabase, leftSchema, rightDatabase, rightSchema) {
                var toolTip =
                'Left Database: \n\t' +
                leftDatabase + '\n\t' +
                leftSchema + '\n' +
                'Right Database: ' + '\n\t' +
                rightDatabase + '\n\t' +
                rightSchema;

                var sessionPanel = document.getElementById('panel_' + sessionId);
                if (sessionPanel && toolTip) {
                    sessionPanel.title = encodeString(toolTip);
                }
            }


            /* window resize event is not raised by the WebBrowser control */
            //window.onresize = function (event) {
            //    setHeightTreeTD()
            //}

        </script>
	</head>
	<body>
        <div>
            <table style=""height:100%"" cellpadding=""0"" cellspacing=""0"">
                <tr>
                    <td id='headerLine1' colspan='2'><img src='$$image_path$$/spacer.gif' alt='' /></td>
                </tr>
                <tr>
                    <td id='headerLine2' colspan='2'><img src='$$image_path$$/spacer.gif' alt='' /></td>
                </tr>
                <tr>
                    <td id=""leftTD"">
                        <table cellpadding=""0"" cellspacing=""0"" class=""leftTable"">
                            <tr>
                                <!-- Product links -->
                                <td id=""productLinksTD"">                                
                                <div class=""divGroup"">
                                    <ul>
                                    <li class=""productLinks"">
                                        <a href=""javascript:void(0);"" onclick=""javascript:return true;"" id=""newWorkspaceImageHref""><img id=""newWorkspaceImage"" src=""$$image_path$$/NewWorkspace.png"" alt=""New Workspace"" /></a>
                                        <a href=""javascript:void(0);"" onclick=""javascript:return true;"" id=""newWorkspaceTextHref"">New Workspace</a>
                                    </li>
                                    <li class=""productLinks"">
                                        <a href=""javascript:void(0);"" onclick=""javascript:return true;"" id=""addDatabasesImageHref""><img id=""addDatabasesImage"" src=""$$image_path$$/AddConnection.png"" alt=""Add Oracle Connection to Workspace"" /></a>
                                        <a href=""javascript:void(0);"" onclick=""javascript:return true;"" id=""addDatabasesTextHref"">Add Oracle Connection</a>
                                    </li>
                                    </ul>
                                </div>
                                </td>
                            </tr>
                            <tr>
                                <td id=""treeSeparatorTD"" class=""separator""><img src='$$image_path$$/spacer.gif' width=""1px"" height=""1px"" alt="""" /></td>
                            </tr>
                            <tr>
                                <!-- Database tree header -->
                                <td id=""treeHeaderTD"">
                                    <div class=""divGroup"">
                                        <div class=""groupTitle"">Registered Oracle Connections</div>
                                    </div>
                                </td>
                            </tr>
                            <tr>
                                <!-- Database tree -->
                                <td id=""treeTD"">                                    
                                    <div class=""divGroup"" style=""height:100%; overflow:auto;"">
                                        $$databaseTree$$
                                    </div>
                                </td>
                            </tr>

                            <tr>
                                <!-- links at the bottom -->
                                <td id=""bottomTD"">
                                    <div class=""divGroup"">
                                        <ul>
                                            <li class=""genericLinks"">
                                                <a href=""javascript:void(0);"" onclick=""javascript:return true;"" id=""appSettingsHrefImage""><img id=""appSettingsImage"" src=""$$image_path$$/Settings.png"" alt=""Application Settings"" /></a>
                                                <a href=""javascript:void(0);"" onclick=""javascript:return true;"" id=""appSettingsHrefText"">Application Settings</a>
                                            </li>
                                            <li class=""genericLinks"">
                                                <a href=""javascript:void(0);"" onclick=""javascript:return true;"" id=""aboutHrefImage""><img id=""aboutImage"" src=""$$image_path$$/About.png"" alt=""About Data Compare"" /></a>
                                                <a href=""javascript:void(0);"" onclick=""javascript:return true;"" id=""aboutHrefText"">About Data Compare</a>
                                                <span id=""version"">$$version$$</span>                                 
                                            </li>
                                        </ul>
                                    </div>
                                </td>
                            </tr>
                        </table>
                    </td>
                    
                    <!-- History goes here-->
                    <td class=""rightPanel"">                        
                        <table id=""historyTable"" cellpadding=""0"" cellspacing=""0"">
                            <tr id=""historyTitleTR"">
                                <td id=""historyTitleTD"">
                                    <div class=""divGroup"">                                        
                                        <div class=""groupTitle"">Comparison History&nbsp;&nbsp;</div>
                                        <hr />
                                    </div>
                                </td>
                            </tr>
                            <tr>
                                <td id=""historyTD"">
                                    <div id=""historyDiv"">

                                    $$sessionHistory$$

                                    </div>
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
            </table>
        </div>
	<script type=""text/javascript"" language=""javascript"">
	    setTreePanelHeight();
	    setHistoryPanelHeight();	    
    </script>
	</body>
</html>
";

        /// <summary>
        /// Script fragment that declares an empty databaseGuids array followed by {0}, which takes
        /// the already joined assignment lines built from WORKSPACE_DATABASE_GUID. Its only braces
        /// are the {0} placeholder, so string.Format can fill it directly. An empty string in {0}
        /// leaves just the empty array declaration.
        /// </summary>
        private const string WORKSPACE_DATABASE_GUIDS = @"
var databaseGuids = new Array();
{0}
";

        /// <summary>
        /// One assignment line per database: {0} is the array index, {1} the GUID text placed
        /// inside double quotes, and {2} whatever follows the statement, such as a line break. For
        /// example, formatting with 0, "abc" and Environment.NewLine yields databaseGuids[0] =
        /// "abc"; followed by a new line. A value in {1} that contains a double quote would end the
        /// JavaScript string literal early.
        /// </summary>
        private const string WORKSPACE_DATABASE_GUID = @"databaseGuids[{0}] = ""{1}"";{2}";

        /// <summary>
        /// Markup for one history panel. {0} is the session id and becomes part of the ids panel_,
        /// name_, session_links_, launch_ and delete_, so it must be unique per session and match
        /// what toggleSessionPanel and showSessionTooltip look up in the page script. {1} is the
        /// link text and {2} the line under it, while {3} and {4} fill the left cell and {5} and
        /// {6} the right cell. The tooltip labels {3} and {5} as databases and lists {4} and {6}
        /// beneath them. {0} and {3} to {6} also sit inside single-quoted JavaScript arguments in a
        /// double-quoted attribute, so an apostrophe or double quote in those values breaks the
        /// mouse-over handler. The template has no literal braces, so string.Format accepts it as
        /// is.
        /// </summary>
        private const string SESSION_HTML_TEMPLATE = @"
<!-- session: {0} -->
<div id = ""panel_{0}"" class=""sessionPanel"" onmouseover=""toggleSessionPanel('{0}', true);showSessionTooltip('{0}','{3}','{4}','{5}','{6}');"" onmouseout=""toggleSessionPanel('{0}', false);"">
    <table cellpadding=""0"" cellspacing=""0"" class=""sessionTable"">
        <tr class=""sessionNameTR"">
            <td colspan=""2"" class=""sessionNameTD"">
                <div class=""sessionLinks""><a id=""name_{0}"" href=""javascript:void(0);"" onclick=""javascript:return true;"">{1}</a></div>
                <div>{2}</div>
            </td>
        </tr>
        <tr>
            <td class=""sessionLeftDatabaseTD"">{3}<br />{4}</td>
            <td class=""sessionRightDatabaseTD"">{5}<br />{6}</td>
        </tr>
        <tr class=""sessionLinksTR"">
            <td colspan=""2"" class=""sessionLinksTD"">
                <div id=""session_links_{0}"" class=""sessionLinks"" style=""display:block;"">
                    <a id=""launch_{0}"" href=""javascript:void(0);"" onclick=""javascript:return true;"">Launch</a>
                    <a id=""delete_{0}"" href=""javascript:void(0);"" onclick=""javascript:return true;"">Delete</a>                                                    
                </div>
            </td>
        </tr>
    </table>
</div>
";

        /// <summary>
        /// Markup for one server node in the connections tree. {0} is the server id used in
        /// serverHeader_, server_, image_ and links_. toggleServerLinks builds "links_" and
        /// "serverHeader_" from the same id, so all four must share it for hover to show the Edit
        /// and Remove links. {1} is the display name and also the image alt text, and {2} and {3}
        /// are the complete ids of the Edit and Remove anchors. The $$image_path$$ token has no
        /// braces, so it survives string.Format unchanged and still needs its own replacement
        /// afterwards. Like the other anchors in these templates, Edit and Remove do nothing inside
        /// the page itself; their onclick only returns true and their href is void.
        /// </summary>
        private const string SERVER_HTML_TEMPLATE = @"
<div class=""server"">
    <span class=""serverNode"" id=""serverHeader_{0}"" onmouseover=""toggleServerLinks('{0}', true)"" onmouseout=""toggleServerLinks('{0}', false)"">
        <span class=""serverName"" id=""server_{0}""><img id=""image_{0}"" src=""$$image_path$$/Connection.png"" style=""margin-right:4px"" alt=""{1}"" />{1}</span>
        <span class=""serverLinks"" id=""links_{0}"" style=""display:none;"">
            <a id=""{2}"" href=""javascript:void(0)"" onclick=""javascript:return true;"">Edit</a>&nbsp;
            <a id=""{3}"" href=""javascript:void(0)"" onclick=""javascript:return true;"">Remove</a>
        </span>
        </span>
</div>
";
         
        #endregion

        #region Protected data members

        // image path
        private static string IMAGE_PATH;

        #endregion

        /// <summary>
        /// Runs once, before the first use of the type, so IMAGE_PATH is ready before any getter
        /// can read it. It uses the location of the assembly that contains this class, not the
        /// process working directory, so the path does not depend on where the program was started.
        /// </summary>
        static HtmlResource()
        {
            // get current path
            Assembly asm = Assembly.GetExecutingAssembly();
            string sPath = Path.GetDirectoryName(asm.Location);

            // use full path
            IMAGE_PATH = "file:///" + sPath.Replace("\\", "/") + "/Images";
        }

        #region Public operations

        /// <summary>
        /// Get the workspace html template
        /// </summary>
        public string GetWorkspaceFragment()
        {
            // Returns the constant itself. Any $$ replacement has to work on the returned copy
            // with string.Replace or similar, because strings are immutable and the constant
            // cannot change.
            return WORKSPACE_HTML_TEMPLATE;
        }

        /// <summary>
        /// Get the database GUIDs fragment
        /// </summary>
        public string GetDatabaseGuids()
        {
            // The text still contains {0}, so it needs one string.Format argument holding the
            // joined output of GetDatabaseGuid lines.
            return WORKSPACE_DATABASE_GUIDS;
        }

         /// <summary>
        /// Get the database GUID fragment
        /// </summary>
        public string GetDatabaseGuid()
        {
            // Takes three format arguments, the index, the GUID text and the trailing separator.
            // Leaving any of them out makes string.Format throw FormatException.
            return WORKSPACE_DATABASE_GUID;
        }


        /// <summary>
        /// Get the session html template
        /// </summary>
        public string GetSessionFragment()
        {
            // Takes seven format arguments, {0} through {6}. Fewer arguments make string.Format
            // throw FormatException.
            return SESSION_HTML_TEMPLATE;
        }

        /// <summary>
        /// Gets the server fragment
        /// </summary>
        public string GetServerFragment()
        {
            // Takes four format arguments, {0} through {3}, and the result still holds the
            // $$image_path$$ token.
            return SERVER_HTML_TEMPLATE;
        }

        /// <summary>
        /// Gets the image path
        /// </summary>
        public string GetImagePath()
        {
            // Returns the file URL built by the static constructor, without a trailing slash. It
            // has the same form as the image folder the templates expect, so
            // $$image_path$$/Connection.png resolves to a file inside the Images folder.
            return IMAGE_PATH;
        }

        #endregion
    }
}
