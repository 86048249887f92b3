window.loaderOverlay = {
    close: function () {
        var overlay = document.getElementById('loader-overlay');
        if (overlay) {
            overlay.remove();
        }
    }
};

function confirmTabClose(event) {
    event.preventDefault();
    event.returnValue = '';
}

window.jsWindow = {
    // expires: an ISO date string, or null for a session cookie.
    setCookie: function (name, value, expires) {
        var cookie = name + '=' + encodeURIComponent(value) + '; path=/; SameSite=Lax';
        if (expires) {
            cookie += '; expires=' + new Date(expires).toUTCString();
        }
        document.cookie = cookie;
    },
    setConfirmationOnTabClose: function (enabled) {
        if (enabled) {
            window.addEventListener('beforeunload', confirmTabClose);
        } else {
            window.removeEventListener('beforeunload', confirmTabClose);
        }
    }
};

// PhoneField calls getNumber, setNumber, getValidationError and destroy on the returned instance.
window.initPhoneField = function (inputElement) {
    return window.intlTelInput(inputElement, { initialCountry: 'ge' });
};
