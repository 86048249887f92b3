// Blazor JS initializer: the runtime calls onRuntimeReady before Main runs, so the
// "CultureService" module that CultureService.Initialize imports from is registered in time.
const supportedCultures = [
    { name: 'en', displayName: 'English', languageName: 'English' },
    { name: 'ka', displayName: 'ქართული', languageName: 'ქართული' },
    { name: 'ru', displayName: 'Русский', languageName: 'Русский' }
];

// The culture of the path prefix (/ru/...), else the c= part of the .AspNetCore.Culture cookie
// (c=ru|uic=ru), else "".
function getPageCulture() {
    const pathMatch = location.pathname.match(/^\/(en|ka|ru)(\/|$)/);
    if (pathMatch) {
        return pathMatch[1];
    }
    const cookieMatch = document.cookie.match(/(?:^|;\s*)\.AspNetCore\.Culture=([^;]*)/);
    if (cookieMatch) {
        const cultureMatch = decodeURIComponent(cookieMatch[1]).match(/(?:^|\|)c=([^|]*)/);
        if (cultureMatch) {
            return cultureMatch[1];
        }
    }
    return '';
}

function getSupportedCultures() {
    return JSON.stringify(supportedCultures);
}

export function onRuntimeReady({ setModuleImports }) {
    setModuleImports('CultureService', { getPageCulture, getSupportedCultures });
}
