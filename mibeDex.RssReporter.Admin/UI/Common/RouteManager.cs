/*
 * Registers ASP.NET page routes in the process-wide RouteTable and builds feed addresses in both
 * the route form and the query-string form. Three built-in feed routes map URL shapes to
 * ~/feed.aspx, and two more map fixed words to the workspace and admin pages. Custom routes give a
 * stored feed its own alternate URL, with route defaults standing in for the parameters that URL
 * does not carry. ExtractRoutingParam turns matched route values back into the category,
 * subcategory, selector, id and session that the feed page dispatches on. All registration goes
 * through RegisterRoute, which keeps an existing route of the same name unless a refresh is
 * forced.
 */
using System;
using System.Collections.ObjectModel;
using System.Web.Routing;

using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.Data;

namespace mibeDex.RssReporter.UI.Common
{
    // mibeDex.Utils (a namespace of its own) would hide the feed library's Utils here.
    using Utils = mibeDex.RssReporter.Core.Utils;

    /// <summary>
    /// Shared through the static Instance; the private constructor prevents other instances. It
    /// holds no state of its own, because every route lives in RouteTable.Routes.
    /// </summary>
    public sealed class RouteManager
    {
        #region Fields

        public static RouteManager Instance = new RouteManager();

        #endregion

        #region Constructor

        private RouteManager()
        {
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// A custom route's name is "rss." plus the feed id, e.g. feed 42 gives "rss.42". Each feed
        /// therefore has at most one custom route, and RemoveCustomRoute can find it by id alone.
        /// </summary>
        private string GetCustomRouteName(int feedId)
        {
            return (string.Format("rss.{0}", feedId));
        }


        /// <summary>
        /// Without forceRefresh, an existing route is left exactly as it is, even if the URL,
        /// defaults or constraints passed now differ. With forceRefresh, the old route is removed
        /// and mapped again, which appends it to the end of the table after routes added since.
        /// This changes which route a URL matches first.
        /// </summary>
        private void RegisterRoute(string name, string publicUrl, string privateUrl, RouteValueDictionary constraints, 
            RouteValueDictionary defaults, bool forceRefresh)
        {
            
            Route route;
            bool create = true;

            if (RouteTable.Routes[name] != null)
            {
                create = false;

                if (forceRefresh)
                {
                    RouteTable.Routes.Remove(RouteTable.Routes[name]);
                    create = true;
                }
            }

            if (create)
            {
                // With defaults, the overload taking checkPhysicalUrlAccess is used, passed false.
                // Constraints are set on the new route only when there are any.
                if (defaults != null && defaults.Count > 0)
                    route = RouteTable.Routes.MapPageRoute(name, publicUrl, privateUrl, false, defaults);
                else
                    route = RouteTable.Routes.MapPageRoute(name, publicUrl, privateUrl);

                if (constraints != null && constraints.Count > 0)
                    route.Constraints = constraints;
            }
        }


        /// <summary>
        /// Matches three-segment feed URLs with no selector, e.g. database/query/7/. The
        /// constraints limit category and subcategory to the words ExtractRoutingParam understands.
        /// Routing matches each pattern against the whole segment, so a segment such as database2
        /// is rejected.
        /// </summary>
        private void RegisterFeedRoute(bool forceRefresh)
        {
            string routeName = "Rss.Route1";
            string url = "{category}/{subcategory}/{id}/";
            string privateUrl = "~/feed.aspx";
            

            RouteValueDictionary constraints = new RouteValueDictionary();
            constraints.Add("category", @"(database|job)");
            constraints.Add("subcategory", @"(size|query|history|definition)");
            
            RegisterRoute(routeName, url, privateUrl, constraints, null, forceRefresh);
        }


        /// <summary>
        /// Matches the four-segment form that adds selector, e.g. job/history/last/7/ or
        /// database/size/S/Sales/. The feed routes differ in segment count and have no defaults, so
        /// a URL fits at most one of them.
        /// </summary>
        private void RegisterFeedSelectorRoute(bool forceRefresh)
        {
            string routeName = "Rss.Route2";
            string url = "{category}/{subcategory}/{selector}/{id}/";
            string privateUrl = "~/feed.aspx";

            RouteValueDictionary constraints = new RouteValueDictionary();
            constraints.Add("category", @"(database|job)");
            constraints.Add("subcategory", @"(size|query|history|definition)");
            
            RegisterRoute(routeName, url, privateUrl, constraints, null, forceRefresh);
        }


        /// <summary>
        /// Matches the five-segment form that adds session, used by per-item job history URLs such
        /// as job/history/S/7/0/.
        /// </summary>
        private void RegisterFeedSessionRoute(bool forceRefresh)
        {
            string routeName = "Rss.Route3";
            string url = "{category}/{subcategory}/{selector}/{id}/{session}/";
            string privateUrl = "~/feed.aspx";

            RouteValueDictionary constraints = new RouteValueDictionary();
            constraints.Add("category", @"(database|job)");
            constraints.Add("subcategory", @"(size|query|history|definition)");

            RegisterRoute(routeName, url, privateUrl, constraints, null, forceRefresh);
        }


        /// <summary>
        /// A fixed one-word route with no constraints or defaults; the admin route below works the
        /// same way.
        /// </summary>
        private void RegisterWorkspaceRoute(bool forceRefresh)
        {
            string routeName = "Rss.Route4";
            string url = "workspace";
            string privateUrl = "~/workspace.aspx";

            RegisterRoute(routeName, url, privateUrl, null, null, forceRefresh);
        }


        private void RegisterAdminRoute(bool forceRefresh)
        {
            string routeName = "Rss.Route5";
            string url = "admin";
            string privateUrl = "~/admin.aspx";
            
            RegisterRoute(routeName, url, privateUrl, null, null, forceRefresh);
        }


        /// <summary>
        /// A custom route passes these defaults to the feed page as its route values, so they must
        /// give the same category, subcategory, selector, id and session as the built-in URL for
        /// that feed. Summary and query feeds are keyed by the feed's Guid. Per-server feeds put
        /// the server's Guid in selector, and DatabaseSize uses the database name as id. JobHistory
        /// fixes session to "0". A category not listed yields an empty dictionary, which
        /// RegisterRoute treats as no defaults.
        /// </summary>
        private RouteValueDictionary GetRoutingDefaultValues(FeedStorage feed)
        {
            RouteValueDictionary defaultValues = new RouteValueDictionary();
          
            switch (feed.Category)
            {
                case FeedCategoryEnum.JobLastExecutionSummary:
                    defaultValues.Add("category", "job");
                    defaultValues.Add("subcategory", "history");
                    defaultValues.Add("selector", "last");
                    defaultValues.Add("id", feed.Guid);

                    break;

                case FeedCategoryEnum.JobHistorySummary:
                    defaultValues.Add("category", "job");
                    defaultValues.Add("subcategory", "history");
                    defaultValues.Add("selector", "all");
                    defaultValues.Add("id", feed.Guid);

                    break;

                case FeedCategoryEnum.JobHistory:
                    defaultValues.Add("category", "job");
                    defaultValues.Add("subcategory", "history");
                    defaultValues.Add("selector", feed.Server.Guid);
                    defaultValues.Add("id", feed.Guid);
                    defaultValues.Add("session", "0");

                    break;

                case FeedCategoryEnum.JobDefinitionSummary:
                    defaultValues.Add("category", "job");
                    defaultValues.Add("subcategory", "definition");
                    defaultValues.Add("selector", "all");
                    defaultValues.Add("id", feed.Guid);

                    break;

                case FeedCategoryEnum.JobDefinition:
                    defaultValues.Add("category", "job");
                    defaultValues.Add("subcategory", "definition");
                    defaultValues.Add("selector", feed.Server.Guid);
                    defaultValues.Add("id", feed.Guid);

                    break;

                case FeedCategoryEnum.DatabaseSize:
                    defaultValues.Add("category", "database");
                    defaultValues.Add("subcategory", "size");
                    defaultValues.Add("selector", feed.Server.Guid);
                    defaultValues.Add("id", feed.Database.Name);

                    break;

                case FeedCategoryEnum.DatabaseSizeSummary:
                    defaultValues.Add("category", "database");
                    defaultValues.Add("subcategory", "size");
                    defaultValues.Add("selector", "all");
                    defaultValues.Add("id", feed.Guid);

                    break;

                case FeedCategoryEnum.DatabaseQuery:
                    defaultValues.Add("category", "database");
                    defaultValues.Add("subcategory", "query");
                    defaultValues.Add("id", feed.Guid);

                    break;

            }

            return (defaultValues);
        }


        /// <summary>
        /// Returns a relative path matching the built-in route shapes. JobLastExecutionSummary, for
        /// example, ignores selector and session and gives job/history/last/7/ for id 7. Categories
        /// not listed return an empty string.
        /// </summary>
        private string GetFeedFriendlyUrl(string selector, string id, string session, FeedCategoryEnum category)
        {
            switch (category)
            {
                case FeedCategoryEnum.JobLastExecutionSummary:
                    return (string.Format("job/history/last/{0}/", id));

                case FeedCategoryEnum.JobHistorySummary:
                    return (string.Format("job/history/all/{0}/", id));

                case FeedCategoryEnum.JobHistory:
                    return (string.Format("job/history/{0}/{1}/{2}/", selector, id, session));

                case FeedCategoryEnum.JobDefinitionSummary:
                    return (string.Format("job/definition/all/{0}/", id));

                case FeedCategoryEnum.JobDefinition:
                    return (string.Format("job/definition/{0}/{1}/", selector, id));

                case FeedCategoryEnum.DatabaseSize:
                    return (string.Format("database/size/{0}/{1}/", selector, id));

                case FeedCategoryEnum.DatabaseSizeSummary:
                    return (string.Format("database/size/all/{0}/", id));

                case FeedCategoryEnum.DatabaseQuery:
                    return (string.Format("database/query/{0}/", id));

            }

            return (string.Empty);
        }


        /// <summary>
        /// Builds the same addresses in the query-string form that FeedPage's fallback parser
        /// reads. Categories not listed return an empty string.
        /// </summary>
        private string GetFeedParameterUrl(string selector, string id, string session, FeedCategoryEnum category)
        {
            switch (category)
            {
                case FeedCategoryEnum.JobLastExecutionSummary:
                    return (string.Format("feed.aspx?category=job&subcategory=history&selector=last&id={0}", id));

                case FeedCategoryEnum.JobHistorySummary:
                    return (string.Format("feed.aspx?category=job&subcategory=history&selector=all&id={0}", id));

                case FeedCategoryEnum.JobHistory:
                    return (string.Format("feed.aspx?category=job&subcategory=history&selector={0}&id={1}&session={2}", selector, id, session));

                case FeedCategoryEnum.JobDefinitionSummary:
                    return (string.Format("feed.aspx?category=job&subcategory=definition&selector=all&id={0}", id));

                case FeedCategoryEnum.JobDefinition:
                    return (string.Format("feed.aspx?category=job&subcategory=definition&selector={0}&id={1}", selector, id));

                case FeedCategoryEnum.DatabaseSize:
                    return (string.Format("feed.aspx?category=database&subcategory=size&selector={0}&id={1}", selector, id));

                case FeedCategoryEnum.DatabaseSizeSummary:
                    return (string.Format("feed.aspx?category=database&subcategory=size&selector=all&id={0}", id));

                case FeedCategoryEnum.DatabaseQuery:
                    return (string.Format("feed.aspx?category=database&subcategory=query&id={0}", id));

            }

            return (string.Empty);
        }


        /// <summary>
        /// Builds a format template, not a finished URL: doubled braces survive string.Format as
        /// {0} and {1} for the caller to fill for each item. Example: feedDomain d and selector S
        /// give d/job/history/S/{0}/{1}/. Both history summary categories share the template with
        /// id and session; categories not listed give an empty string.
        /// </summary>
        private string GetSummaryFeedItemFriendlyUrl(string selector, FeedCategoryEnum category, string feedDomain)
        {
            switch (category)
            {
                case FeedCategoryEnum.JobLastExecutionSummary:
                case FeedCategoryEnum.JobHistorySummary:
                    return (string.Format("{0}/job/history/{1}/{{0}}/{{1}}/", feedDomain, selector));

                case FeedCategoryEnum.JobDefinitionSummary:
                    return (string.Format("{0}/job/definition/{1}/{{0}}/", feedDomain, selector));

                case FeedCategoryEnum.DatabaseSizeSummary:
                    return (string.Format("{0}/database/size/{1}/{{0}}/", feedDomain, selector));

            }

            return (string.Empty);
        }


        /// <summary>
        /// Query-string counterpart of the friendly template, with the same {0} and {1}
        /// placeholders and the same empty result for other categories.
        /// </summary>
        private string GetSummaryFeedItemParameterUrl(string selector, FeedCategoryEnum category, string feedDomain)
        {
            switch (category)
            {
                case FeedCategoryEnum.JobLastExecutionSummary:
                case FeedCategoryEnum.JobHistorySummary:
                    return (string.Format("feed.aspx?category=job&subcategory=history&selector={0}&id={{0}}&session={{1}}", 
                        selector));

                case FeedCategoryEnum.JobDefinitionSummary:
                    return (string.Format("feed.aspx?category=job&subcategory=definition&selector={0}&id={{0}}",
                        selector));

                case FeedCategoryEnum.DatabaseSizeSummary:
                    return (string.Format("feed.aspx?category=database&subcategory=size&selector={0}&id={{0}}", 
                        selector));

            }

            return (string.Empty);
        }


        private string GetFeedUrl(string selector, string id, string session, FeedCategoryEnum category, bool friendyUrl)
        {
            if (friendyUrl)
                return (GetFeedFriendlyUrl(selector, id, session, category));
            else
                return (GetFeedParameterUrl(selector, id, session, category));
        }

        
        #endregion

        #region Public Methods


        /// <summary>
        /// Registers the three feed routes before the workspace and admin routes. One try covers
        /// all five, so an exception stops the remaining registrations. The exception is logged
        /// only when LogErrors allows and is never rethrown.
        /// </summary>
        public void UpdateBuiltInRoutes(bool forceRefresh)
        {

            try
            {
                RegisterFeedRoute(forceRefresh);
                RegisterFeedSelectorRoute(forceRefresh);
                RegisterFeedSessionRoute(forceRefresh);
                RegisterWorkspaceRoute(forceRefresh);
                RegisterAdminRoute(forceRefresh);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                    ErrorRepository.Instance.Write("Failed to register the built-in routes", ex);
            }
        }

        
        /// <summary>
        /// Same as the full overload, but the success and failure lists are thrown away.
        /// </summary>
        public void UpdateCustomRoutes(int userId, bool forceRefresh)
        {
            UpdateCustomRoutes(userId, forceRefresh, new Collection<CustomRoutes>(), new Collection<CustomRoutes>());
        }
            
        
        /// <summary>
        /// Registers a custom route for each feed returned by GetFeedsWithCustomRoutes and appends
        /// one record per feed to the given lists. A try around each feed keeps one failure from
        /// stopping the rest, and its exception message goes into failedRoutes. Each record's
        /// PrivateUrl holds the feed's built-in friendly path (custom URL excluded), not
        /// ~/feed.aspx. If loading the feeds throws, the error is only logged and both lists stay
        /// unchanged.
        /// </summary>
        public void UpdateCustomRoutes(int userId, bool forceRefresh, 
            Collection<CustomRoutes> succeededRoutes, Collection<CustomRoutes> failedRoutes)
        {
            try
            {
                FeedStorageCollection feeds = Storage.Instance.GetFeedsWithCustomRoutes(userId);

                foreach (FeedStorage feed in feeds)
                {
                    try
                    {
                        RegisterRoute(GetCustomRouteName(feed.Id), feed.AlternateUrl, "~/feed.aspx", null, 
                            GetRoutingDefaultValues(feed), forceRefresh);

                        succeededRoutes.Add(new CustomRoutes(GetCustomRouteName(feed.Id), feed.AlternateUrl, 
                            GetFeedUrl(feed, true, true)));
                    }
                    catch (Exception ex)
                    {
                        failedRoutes.Add(new CustomRoutes(GetCustomRouteName(feed.Id), feed.AlternateUrl,
                            GetFeedUrl(feed, true, true), ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                    ErrorRepository.Instance.Write("Failed to register the custom routes.", ex);
            }

        }


        /// <summary>
        /// Registers or refreshes one feed's custom route without catching anything, so any failure
        /// reaches the caller.
        /// </summary>
        public void UpdateCustomRoute(FeedStorage feed, bool forceRefresh)
        {
            RegisterRoute(GetCustomRouteName(feed.Id), feed.AlternateUrl, "~/feed.aspx", null, 
                GetRoutingDefaultValues(feed), forceRefresh);
        }

 
        /// <summary>
        /// Does nothing when no route with this feed's name is registered.
        /// </summary>
        public void RemoveCustomRoute(int feedId)
        {
            string routeName = GetCustomRouteName(feedId);

            if (RouteTable.Routes[routeName] != null)
                RouteTable.Routes.Remove(RouteTable.Routes[routeName]);
        }


        /// <summary>
        /// Parses matched route values the same way FeedPage parses the query string. Values are
        /// read with as string, so a missing or non-string value becomes null. Returns false when
        /// category or subcategory is not recognized or id is the empty string. Any exception, such
        /// as one from a null routeData, also yields false, which makes the feed page fall back to
        /// the query string.
        /// </summary>
        public bool ExtractRoutingParam(RouteData routeData, out FeedCategoryParamEnum category, 
            out FeedSubCategoryParamEnum subCategory, out string selector, out string id, out string session)
        {
            category = FeedCategoryParamEnum.Unknown;
            subCategory = FeedSubCategoryParamEnum.Unknown;
            selector = string.Empty;
            id = string.Empty;
            session = string.Empty;

            try
            {
                // category
                string categoryValue = routeData.Values["category"] as string;

                if (!string.IsNullOrEmpty(categoryValue))
                {
                    if (Utils.StringEquals(categoryValue.Trim(), "database"))
                        category = FeedCategoryParamEnum.Database;
                    else if (Utils.StringEquals(categoryValue.Trim(), "job"))
                        category = FeedCategoryParamEnum.Job;
                }

                // sub category
                string subCategoryValue = routeData.Values["subcategory"] as string;

                if (!string.IsNullOrEmpty(subCategoryValue))
                {
                    if (Utils.StringEquals(subCategoryValue.Trim(), "size"))
                        subCategory = FeedSubCategoryParamEnum.Size;
                    else if (Utils.StringEquals(subCategoryValue.Trim(), "query"))
                        subCategory = FeedSubCategoryParamEnum.Query;
                    else if (Utils.StringEquals(subCategoryValue.Trim(), "history"))
                        subCategory = FeedSubCategoryParamEnum.History;
                    else if (Utils.StringEquals(subCategoryValue.Trim(), "definition"))
                        subCategory = FeedSubCategoryParamEnum.Definition;
                }

                // selector
                selector = routeData.Values["selector"] as string;

                // id
                id = routeData.Values["id"] as string;

                // session
                session = routeData.Values["session"] as string;
               
                if (category == FeedCategoryParamEnum.Unknown ||
                    subCategory == FeedSubCategoryParamEnum.Unknown ||
                    id == string.Empty)
                {
                    return (false);
                }

                return (true);
            }
            catch (Exception)
            {
                return (false);
            }
        }


        /// <summary>
        /// A stored alternate URL is returned unless excludeCustomUrl is set or the URL is empty.
        /// Otherwise per-server categories pass the server's Guid as selector, JobHistory adds
        /// session "0", and all other categories use only the feed's Guid. Example: DatabaseSize on
        /// server S for database Sales gives database/size/S/Sales/ in friendly form and
        /// feed.aspx?category=database&amp;subcategory=size&amp;selector=S&amp;id=Sales otherwise.
        /// </summary>
        public string GetFeedUrl(FeedStorage feed, bool friendyUrl, bool excludeCustomUrl)
        {
            if (!excludeCustomUrl && !string.IsNullOrEmpty(feed.AlternateUrl))
                return (feed.AlternateUrl);

            switch (feed.Category)
            {
                case FeedCategoryEnum.DatabaseSize:
                    return (GetFeedUrl(feed.Server.Guid, feed.Database.Name, string.Empty, 
                        feed.Category, friendyUrl));

                case FeedCategoryEnum.JobDefinition:
                    return (GetFeedUrl(feed.Server.Guid, feed.Guid, string.Empty, feed.Category, friendyUrl));

                case FeedCategoryEnum.JobHistory:
                    return (GetFeedUrl(feed.Server.Guid, feed.Guid, "0", feed.Category, friendyUrl));

                default:
                    return (GetFeedUrl(string.Empty, feed.Guid, string.Empty, feed.Category, friendyUrl));
            }
        }


        /// <summary>
        /// Returns a per-item template from the summary builders above; the caller fills {0}, and
        /// also {1} for history, for each item.
        /// </summary>
        public string GetSummaryFeedItemUrl(string selector, FeedCategoryEnum category, 
            string feedDomain, bool friendyUrl)
        {
            if (friendyUrl)
                return (GetSummaryFeedItemFriendlyUrl(selector, category, feedDomain));
            else
                return (GetSummaryFeedItemParameterUrl(selector, category, feedDomain));
        }


        #endregion

        #region Helper Classes

        /// <summary>
        /// Records the outcome for one custom route. ErrorMessage is empty on success and holds the
        /// exception message on failure.
        /// </summary>
        public class CustomRoutes
        {
            #region Fields

            public string RouteName;
            public string PublicUrl;
            public string PrivateUrl;
            public string ErrorMessage;

            #endregion

            #region Constructor

            public CustomRoutes(string routeName, string publicUrl, string privateUrl)
                : this(routeName, publicUrl, privateUrl, string.Empty)
            {
            }


            public CustomRoutes(string routeName, string publicUrl, string privateUrl, string errorMessage)
            {
                RouteName = routeName;
                PublicUrl = publicUrl;
                PrivateUrl = privateUrl;
                ErrorMessage = errorMessage;
            }

            #endregion
        }

        #endregion
    }
}
