// Client script of the workspace (workspace.aspx): selects a server or database of the tree and shows its feeds,
// fills the server, feed, query feed and settings forms through the page's page methods, and sets the hidden
// fields (operation, server, database and feed ids, the chosen databases) that its postbacks read.

var DATABASE_QUERY = 4;

function el(id) {
    return document.getElementById(id);
}

function showError(text) {
    el('errorMessage').innerHTML = text ? text.replace(/\n/g, '<br/>') : '';
}

function failed(error) {
    showError(error.get_message());
}

function selectedServer() {
    return parseInt(el('serverIdHidden').value, 10);
}

function selectedDatabase() {
    return parseInt(el('databaseIdHidden').value, 10);
}

function needs(id, what) {
    if (isNaN(id)) {
        showError('Select a ' + what + ' first.');
        return false;
    }
    return true;
}

// The tree: the chosen server or database is shown in bold.
function markSelection() {
    var links = el('serverTree').getElementsByTagName('a');
    for (var i = 0; i < links.length; i++) {
        var server = links[i].getAttribute('server_id');
        var database = links[i].getAttribute('database_id');
        var selected = database ? database == el('databaseIdHidden').value : server == el('serverIdHidden').value && !el('databaseIdHidden').value;
        links[i].className = selected ? 'selected' : '';
    }
}

function showServerFeeds() {
    PageMethods.GetServerFeeds(selectedServer(), function (result) {
        showError(result.Error);
        el('serverFeeds').innerHTML = result.Description;
    }, failed);
}

function showDatabaseFeeds() {
    PageMethods.GetDatabaseFeeds(selectedDatabase(), function (result) {
        showError(result.Error);
        el('databaseSizeFeed').innerHTML = result.DatabaseSizeFeed;
        el('queryFeeds').innerHTML = result.QueryFeeds;
    }, failed);
}

function selectServer(serverId, databaseId) {
    el('serverIdHidden').value = serverId;
    el('databaseIdHidden').value = databaseId ? databaseId : '';
    markSelection();
    showServerFeeds();
    if (databaseId) {
        showDatabaseFeeds();
    } else {
        el('databaseSizeFeed').innerHTML = '';
        el('queryFeeds').innerHTML = '';
    }
}

// The server form.
function setServerFields(server) {
    el('serverNameTextBox').value = server.ServerName;
    el('serverFriendlyNameTextBox').value = server.FriendlyName;
    el('serverUsernameTextBox').value = server.Connection.Username;
    el('serverPasswordTextBox').value = server.Connection.Password;
    el('serverOtherSettingsTextBox').value = server.Connection.AdvancedSettings;
    setAdvancedSettings(server.Connection);
}

function setAdvancedSettings(settings) {
    el('serverConnectionTimeoutTextBox').value = settings.ConnectionTimeout;
    el('serverCommandTimeoutTextBox').value = settings.CommandTimeout;
    el('serverPacketSizeTextBox').value = settings.PacketSize;
    el('serverProtocolListBox').value = settings.Protocol;
}

function newServer() {
    el('operationHidden').value = 'server-new';
    el('serverTitle').innerHTML = 'New server';
    setServerFields({ ServerName: '', FriendlyName: '', Connection: { Username: '', Password: '', AdvancedSettings: '' } });
    el('serverDatabases').innerHTML = '';
    PageMethods.GetDefaultServerAdvancedSettings(setAdvancedSettings, failed);
}

function editServer() {
    if (!needs(selectedServer(), 'server')) {
        return;
    }
    PageMethods.GetServer(selectedServer(), function (result) {
        if (result.HasError) {
            showError(result.Error);
            return;
        }
        el('operationHidden').value = 'server-edit';
        el('serverTitle').innerHTML = 'Server';
        setServerFields(result.Server);
        el('serverDatabases').innerHTML = result.Databases;
    }, failed);
}

function number(id) {
    var value = parseInt(el(id).value, 10);
    return isNaN(value) ? -1 : value;
}

function listDatabases() {
    PageMethods.GetDatabases(encodeURIComponent(el('serverNameTextBox').value), encodeURIComponent(el('serverUsernameTextBox').value),
        encodeURIComponent(el('serverPasswordTextBox').value), number('serverConnectionTimeoutTextBox'), number('serverCommandTimeoutTextBox'),
        number('serverPacketSizeTextBox'), parseInt(el('serverProtocolListBox').value, 10), function (result) {
            showError(result.Error);
            el('serverDatabases').innerHTML = result.Description;
        }, failed);
}

// Before the server is saved: the names of the checked databases, comma separated.
function collectDatabases() {
    var names = [];
    var boxes = el('serverDatabases').getElementsByTagName('input');
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].checked) {
            var label = boxes[i].parentNode;
            names.push((label.textContent || label.innerText).replace(/^\s+|\s+$/g, ''));
        }
    }
    el('serverSelectedDatabasesHidden').value = names.join(',');
}

function reloadWorkspace() {
    window.location.href = 'workspace.aspx';
}

function removeServer() {
    if (!needs(selectedServer(), 'server') || !confirm('Remove the server with its databases and feeds?')) {
        return;
    }
    PageMethods.RemoveServer(selectedServer(), function (result) {
        result.HasError ? showError(result.Error) : reloadWorkspace();
    }, failed);
}

function removeDatabase() {
    if (!needs(selectedDatabase(), 'database') || !confirm('Remove the database with its feeds?')) {
        return;
    }
    PageMethods.RemoveDatabase(selectedDatabase(), function (result) {
        result.HasError ? showError(result.Error) : reloadWorkspace();
    }, failed);
}

function deleteServerFeeds() {
    if (!needs(selectedServer(), 'server') || !confirm('Delete all the feeds of the server?')) {
        return;
    }
    el('serverFeedsDeleteHidden').value = selectedServer();
    PageMethods.DeleteServerFeeds(selectedServer(), function (result) {
        showError(result.Error);
        showServerFeeds();
    }, failed);
}

// Database feeds.
function createDatabaseSizeFeed() {
    if (!needs(selectedDatabase(), 'database')) {
        return;
    }
    PageMethods.CreateDatabaseSizeFeed(selectedServer(), selectedDatabase(), function (result) {
        showError(result.Error);
        el('databaseSizeFeed').innerHTML = result.Description;
    }, failed);
}

function setQueryFeedFields(feed) {
    el('qFeedNameTextBox').value = feed.Name;
    el('qFeedDescrTextBox').value = feed.Description;
    el('qFeedUrlTextBox').value = feed.Url;
    el('qFeedAlternateUrlTextBox').value = feed.AlternateUrl;
    el('qFeedQueryTextBox').value = feed.Query;
    el('qFeedTitleFieldsTextBox').value = feed.TitleFields;
    el('qFeedTitleTemplateTextBox').value = feed.TitleTemplate;
    el('qFeedFieldLabelsTextBox').value = feed.FieldLabels;
    el('qFeedItemUrlFieldTextBox').value = feed.ItemUrlField;
    el('qFeedMaxRecordsTextBox').value = feed.MaxRecords < 0 ? '' : feed.MaxRecords;
    el('qFeedIncludeFieldNameCheckBox').checked = feed.IncludeFieldName;
    el('qFeedShowUnsupportedFieldsCheckBox').checked = feed.ShowUnsupportedFields;
    el('qFeedSortingFieldsCheckBox').checked = feed.GenerateSorting;
    el('qFeedFilteringFieldsCheckBox').checked = feed.GenerateFiltering;
    el('qFeedDisabledCheckBox').checked = feed.IsDisabled;
}

function newQueryFeed() {
    if (!needs(selectedDatabase(), 'database')) {
        return;
    }
    el('operationHidden').value = 'query-feed-new';
    el('feedIdHidden').value = '';
    setQueryFeedFields({ Name: '', Description: '', Url: '', AlternateUrl: '', Query: '', TitleFields: '', TitleTemplate: '',
        FieldLabels: '', ItemUrlField: '', MaxRecords: -1 });
}

// A feed's edit image fills the query feed form (query feeds) or the feed form (all others).
function editFeed(feedId) {
    PageMethods.GetFeed(feedId, function (feed) {
        if (!feed) {
            showError('The feed could not be read.');
            return;
        }
        el('feedIdHidden').value = feed.Id;
        if (feed.Category == DATABASE_QUERY) {
            el('operationHidden').value = 'query-feed-edit';
            setQueryFeedFields(feed);
            return;
        }
        el('feedNameTextBox').value = feed.Name;
        el('feedDescrTextBox').value = feed.Description;
        el('feedUrlTextBox').value = feed.Url;
        el('feedAlternateUrlTextBox').value = feed.AlternateUrl;
        el('feedDisabledCheckBox').checked = feed.IsDisabled;
    }, failed);
}

// A feed's delete image: the list it stands in tells which kind of feed it is.
function deleteFeed(feedId, image) {
    if (!confirm('Delete the feed?')) {
        return;
    }
    var node = image;
    while (node && node.id != 'serverFeeds' && node.id != 'databaseSizeFeed' && node.id != 'queryFeeds') {
        node = node.parentNode;
    }
    var done = function (result) {
        showError(result.Error);
        node.id == 'serverFeeds' ? showServerFeeds() : showDatabaseFeeds();
    };
    if (node.id == 'serverFeeds') {
        PageMethods.DeleteServerFeed(feedId, selectedServer(), done, failed);
    } else if (node.id == 'databaseSizeFeed') {
        PageMethods.DeleteDatabaseSizeFeed(feedId, done, failed);
    } else {
        PageMethods.DeleteQueryFeed(feedId, selectedDatabase(), done, failed);
    }
}

// Settings.
function setProfileFields(profile) {
    if (!profile) {
        return;
    }
    el('feedFormatAtom').checked = profile.IsAtomFeed;
    el('feedFormatRss').checked = !profile.IsAtomFeed;
    el('feedUrlFriendly').checked = profile.IsFriendlyUrl;
    el('feedUrlParameter').checked = !profile.IsFriendlyUrl;
    el('feedImageTextBox').value = profile.FeedImage;
    el('feedImageUrlTextBox').value = profile.FeedImageUrl;
    el('maxJobsTextBox').value = profile.MaxJobs < 0 ? '' : profile.MaxJobs;
    el('maxHistoryTexBox').value = profile.MaxHistoryRecords < 0 ? '' : profile.MaxHistoryRecords;
    el('stepCommandCheckBox').checked = profile.IncludeStepCommand;
    el('noHistoryCheckBox').checked = profile.IncludeJobWithoutHistory;
    el('sortingFieldsCheckBox').checked = profile.GenerateSortingFields;
    el('filteringFieldsCheckBox').checked = profile.GenerateFilteringFields;
    el('linkSummaryItemsCheckBox').checked = profile.LinkSummaryItemsToFeeds;
}

function defaultProfile() {
    PageMethods.GetDefaultUserProfile(setProfileFields, failed);
}

// The licence box shows the licence when the product is licensed.
function showLicense(indicators) {
    if (indicators) {
        el('licenseBox').innerHTML = [indicators.LicenseDescription, indicators.LicenseNumber, indicators.CoveredSqlServers, indicators.Expiration].join(' ');
    }
}

// One handler for the whole page, so that lists rendered again keep working: a tree link selects its server or
// database, a feed's edit and delete images act on the feed whose id starts the image's id ("12Edit").
document.onclick = function (e) {
    var target = e ? e.target : window.event.srcElement;
    if (target.getAttribute && target.getAttribute('server_id')) {
        selectServer(target.getAttribute('server_id'), target.getAttribute('database_id'));
        return false;
    }
    var op = target.getAttribute ? target.getAttribute('op_type') : null;
    if (op == 'edit') {
        editFeed(parseInt(target.id, 10));
    } else if (op == 'delete') {
        deleteFeed(parseInt(target.id, 10), target);
    }
    return true;
};

// On every load (the postbacks are full): the chosen server and database again, the settings, the licence and
// the outcome of a password change.
if (el('serverIdHidden').value) {
    selectServer(el('serverIdHidden').value, el('databaseIdHidden').value);
}
PageMethods.GetUserProfile(setProfileFields, failed);
PageMethods.GetLicenseIndicators(showLicense, failed);
if (el('operationHidden').value == 'password') {
    el('passwordMessage').innerHTML = 'The password was changed.';
} else if (el('operationHidden').value == 'invalid-password') {
    el('passwordMessage').innerHTML = '<span class="error">The current password is not right.</span>';
}
