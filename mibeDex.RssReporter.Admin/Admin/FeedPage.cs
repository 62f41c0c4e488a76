/*
 * Writes an RSS feed into the page response, chosen from five request parameters: category,
 * subcategory, selector, id and session. Page_Load reads these from the matched route first and
 * reads the query string only when that fails. It then picks one FeedGenerator factory by
 * category, subcategory and selector. The feed is built and written inside a lock on
 * PublicSettings.Instance, so feed requests are handled one at a time. Postbacks, parameters that
 * cannot be read and unhandled combinations produce no output.
 */
using System;

using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.UI.Common;

namespace mibeDex.RssReporter.Admin
{
    // mibeDex.Utils (a namespace of its own) would hide the feed library's Utils here.
    using Utils = mibeDex.RssReporter.Core.Utils;

    public class FeedPage : BasePage
    {
        #region Helper Methods

        /// <summary>
        /// Query-string fallback for the values RouteManager.ExtractRoutingParam reads from the
        /// route, using the same category and subcategory words. It returns true only when both
        /// words were recognized and id is not the empty string. Example:
        /// category=job&amp;subcategory=history&amp;selector=last&amp;id=7 gives Job, History,
        /// "last" and "7".
        /// </summary>
        private bool ExtractQueryStringParameters(out FeedCategoryParamEnum category,
            out FeedSubCategoryParamEnum subCategory, out string selector, out string id, out string session)
        {
            // Unknown and empty are the starting values. A missing or unrecognized word leaves the
            // enum at Unknown, while selector, id and session are overwritten below with the raw
            // query values, which are null when the key is absent.
            category = FeedCategoryParamEnum.Unknown;
            subCategory = FeedSubCategoryParamEnum.Unknown;
            selector = string.Empty;
            id = string.Empty;
            session = string.Empty;

            // category
            string categoryValue = Request.QueryString["category"];

            if (!string.IsNullOrEmpty(categoryValue))
            {
                // Values are trimmed before comparison, so surrounding spaces do not prevent a
                // match.
                if (Utils.StringEquals(categoryValue.Trim(), "database"))
                    category = FeedCategoryParamEnum.Database;
                else if (Utils.StringEquals(categoryValue.Trim(), "job"))
                    category = FeedCategoryParamEnum.Job;
            }

            // sub category
            string subCategoryValue = Request.QueryString["subcategory"];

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
            selector = Request.QueryString["selector"];

            // id
            id = Request.QueryString["id"];

            // session
            session = Request.QueryString["session"];


            // Only the empty string counts as a missing id here; a null id, meaning the key was
            // absent, passes this check.
            if (category == FeedCategoryParamEnum.Unknown ||
                subCategory == FeedSubCategoryParamEnum.Unknown ||
                id == string.Empty)
            {
                return (false);
            }

            return (true);
        }


        #endregion

        #region Event Handling



        /// <summary>
        /// Does nothing on postback, so a feed is written only for the first request of the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            RouteManager routeManager = RouteManager.Instance;
            Feed feed = null;
            bool suspended = false;
            // Domain and Url come from the base page and are passed unchanged to every factory
            // below.
            string feedDomain = Domain;
            string feedUrl = Url;

            if (!IsPostBack)
            {
                FeedCategoryParamEnum category;
                FeedSubCategoryParamEnum subCategory;
                string id;
                string selector;
                string session;

                // extract parameters
                if (!routeManager.ExtractRoutingParam(RouteData, out category, out subCategory, out selector,
                    out id, out session) && !ExtractQueryStringParameters(out category, out subCategory, out selector,
                    out id, out session))
                {
                    // Reached only when both sources fail. The query string is tried only after
                    // the route fails, and its results overwrite the route's out values. Nothing
                    // is written in this case.
                    return;
                }

                // A feed reads the owner's settings that its Create method leaves in the shared
                // PublicSettings when it is written, so no other feed request may change them in between.
                lock (PublicSettings.Instance)
                {
                    // Combinations not listed here, such as Database with History or Job with
                    // Size, leave feed null, so nothing is written.
                    switch (category)
                    {
                        case FeedCategoryParamEnum.Database:
                            switch (subCategory)
                            {
                                case FeedSubCategoryParamEnum.Size:
                                    // Selector "all" asks for the summary feed keyed by id alone.
                                    // Any other selector needs both a non-empty selector and a
                                    // non-empty id. Example: database/size/all/X/ calls
                                    // CreateDatabaseSizeSummeryFeed("X", ...).
                                    if (Utils.StringEquals(selector, "all"))
                                    {
                                        // Every factory sets suspended through its out argument.
                                        // When it is true, the suspended form of the feed is
                                        // written instead of the normal one.
                                        feed = FeedGenerator.Instance.CreateDatabaseSizeSummeryFeed(id,
                                            feedDomain, feedUrl, out suspended);
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(selector) || string.IsNullOrEmpty(id))
                                            return;

                                        feed = FeedGenerator.Instance.CreateDatabaseSizeFeed(selector, id,
                                            feedDomain, feedUrl, out suspended);
                                    }

                                    break;

                                case FeedSubCategoryParamEnum.Query:
                                    // Query feeds use id only; selector and session are ignored.
                                    feed = FeedGenerator.Instance.CreateQueryFeed(id, feedDomain, feedUrl, out suspended);

                                    break;
                            }

                            break;

                        case FeedCategoryParamEnum.Job:
                            switch (subCategory)
                            {
                                case FeedSubCategoryParamEnum.History:
                                    // "last" and "all" are reserved selector words. Any other
                                    // selector is passed on together with session, e.g.
                                    // job/history/S/7/0/ calls CreateJobHistoryFeed("S", "7", "0",
                                    // ...).
                                    if (Utils.StringEquals(selector, "last"))
                                    {
                                        feed = FeedGenerator.Instance.CreateJobLastExecutionSummaryFeed(id,
                                            feedDomain, feedUrl, out suspended);
                                    }
                                    else if (Utils.StringEquals(selector, "all"))
                                    {
                                        feed = FeedGenerator.Instance.CreateJobHistorySummaryFeed(id, feedDomain,
                                            feedUrl, out suspended);
                                    }
                                    else
                                    {
                                        feed = FeedGenerator.Instance.CreateJobHistoryFeed(selector, id, session,
                                            feedDomain, feedUrl, out suspended);
                                    }

                                    break;

                                case FeedSubCategoryParamEnum.Definition:
                                    // Uses the same reserved "all" word as the size feeds; any
                                    // other selector is passed to the single-definition factory.
                                    if (Utils.StringEquals(selector, "all"))
                                    {
                                        feed = FeedGenerator.Instance.CreateJobDefinitionSummaryFeed(id, feedDomain,
                                            feedUrl, out suspended);
                                    }
                                    else
                                    {
                                        feed = FeedGenerator.Instance.CreateJobDefinitionFeed(selector, id, feedDomain,
                                            feedUrl, out suspended);
                                    }
                                    break;

                            }

                            break;
                    }


                    // write the feed out
                    if (feed != null)
                        Response.Write(suspended ? feed.CreateSuspendedFeed() : feed.CreateFeed());
                }
            }
        }


        #endregion
    }
}
