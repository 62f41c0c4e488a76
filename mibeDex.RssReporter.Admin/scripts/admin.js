// Client script of the admin page (admin.aspx): shows a user with the user's feeds and a feed through the
// page's page methods, and fills the hidden fields (operation, user id, feed id) that its postbacks read.

function el(id) {
    return document.getElementById(id);
}

function showError(text) {
    el('errorMessage').innerHTML = text ? text.replace(/\n/g, '<br/>') : '';
}

function failed(error) {
    showError(error.get_message());
}

function setUserFields(user) {
    el('adminUsernameTextBox').value = user ? user.Username : '';
    el('adminFirstNameText').value = user ? user.FirstName : '';
    el('adminLastNameTextBox').value = user ? user.LastName : '';
    el('adminPasswordText').value = user ? user.Password : '';
    el('adminPasswordConfirmTextBox').value = user ? user.Password : '';
    el('adminUserNotesTextBox').value = user ? user.Notes : '';
    el('adminAdminUserCheckBox').checked = user ? user.IsAdmin : false;
    el('adminDisableCheckBox').checked = user ? user.IsDisabled : false;
}

function newUser() {
    el('operationHidden').value = 'user-new';
    el('userIdHidden').value = '';
    setUserFields(null);
    el('userFeeds').innerHTML = '';
}

function showUser(userId) {
    PageMethods.GetUserAndFeeds(userId, function (result) {
        if (result.HasError || !result.User) {
            showError(result.Error);
            return;
        }
        el('operationHidden').value = 'user-edit';
        el('userIdHidden').value = result.User.Id;
        setUserFields(result.User);
        el('userFeeds').innerHTML = result.Feeds;
    }, failed);
}

function showFeeds() {
    PageMethods.GetFeeds(parseInt(el('userIdHidden').value, 10), function (result) {
        showError(result.Error);
        el('userFeeds').innerHTML = result.Description;
    }, failed);
}

function editFeed(feedId) {
    PageMethods.GetFeed(feedId, function (feed) {
        if (!feed) {
            showError('The feed could not be read.');
            return;
        }
        el('feedIdHidden').value = feed.Id;
        el('feedNameTextBox').value = feed.Name;
        el('feedDescrTextBox').value = feed.Description;
        el('feedTargetTextBox').value = '[' + feed.Server.ServerName + ']' + (feed.Database ? '.[' + feed.Database.Name + ']' : '');
        el('feedUrlTextBox').value = feed.Url;
        el('feedAlternateUrlTextBox').value = feed.AlternateUrl;
        el('feedDisabledCheckBox').checked = feed.IsDisabled;
    }, failed);
}

function deleteFeed(feedId) {
    if (!confirm('Delete the feed?')) {
        return;
    }
    PageMethods.DeleteFeed(feedId, parseInt(el('userIdHidden').value, 10), function (result) {
        if (result.HasError) {
            showError(result.Error);
            return;
        }
        if (el('feedIdHidden').value == feedId) {
            el('feedIdHidden').value = '';
        }
        showFeeds();
    }, failed);
}

// One handler for the whole page, so that lists rendered again keep working: a user link shows the user,
// a feed's edit and delete images act on the feed whose id starts the image's id ("12Edit").
document.onclick = function (e) {
    var target = e ? e.target : window.event.srcElement;
    for (var node = target; node && node.getAttribute; node = node.parentNode) {
        if (node.getAttribute('user_id')) {
            showUser(parseInt(node.getAttribute('user_id'), 10));
            return false;
        }
    }
    var op = target.getAttribute ? target.getAttribute('op_type') : null;
    if (op == 'edit') {
        editFeed(parseInt(target.id, 10));
    } else if (op == 'delete') {
        deleteFeed(parseInt(target.id, 10));
    }
    return true;
};

// After a postback the selected user (a new user's id comes back from the server) is shown again.
if (el('userIdHidden').value) {
    showUser(parseInt(el('userIdHidden').value, 10));
} else {
    newUser();
}
