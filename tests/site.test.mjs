// The sample site's pages and its account jobs, through the served site.
import { test } from 'node:test';
import assert from 'node:assert';
import { open } from './browser.mjs';

const user = 'user' + Date.now();

async function register(page, name, password) {
    await page.fill('input[id$="UserName"]', name);
    await page.fill('input[id$="_Password"]', password);
    await page.fill('input[id$="ConfirmPassword"]', password);
    await page.fill('input[id$="Email"]', name + '@example.org');
    await page.click('input[type=submit]');
}

async function logIn(page, name, password) {
    await page.fill('input[id$="UserName"]', name);
    await page.fill('input[id$="Password"]', password);
    await page.click('input[type=submit]');
}

async function logOut(page) {
    await page.click('a:text("Log Out")');
    await page.waitForSelector('a:text("Log In")');
}

test('the master page links Home and About and offers Log In; About shows', async () => {
    const page = await open('About.aspx');
    assert.match(await page.textContent('h2'), /About/);
    assert.match(await page.getAttribute('a:text("Home")', 'href'), /Default\.aspx$/);
    await page.click('a:text("Log In")');
    assert.match(page.url(), /Account\/Login\.aspx/);
    await page.close();
});

test('register signs the user in on a local ReturnUrl, a foreign one goes to the root, an empty name is refused', async () => {
    const page = await open('Account/Register.aspx?ReturnUrl=%2FAbout.aspx');
    await register(page, '', 'secret1');
    assert.equal(await page.isVisible('span[id$="UserNameRequired"]'), true);
    await register(page, user, 'secret1');
    assert.match(page.url(), /\/About\.aspx$/);
    assert.match(await page.textContent('body'), new RegExp('Welcome\\s+' + user));
    await logOut(page);
    await page.goto(process.env.SITE_URL + 'Account/Register.aspx?ReturnUrl=http%3A%2F%2Fexample.org%2F');
    await register(page, user + 'x', 'secret1');
    assert.equal(page.url(), process.env.SITE_URL);
    await page.close();
});

test('log in: the Register link keeps the ReturnUrl, a wrong password fails, the right one signs in', async () => {
    const page = await open('Account/Login.aspx?ReturnUrl=%2FAbout.aspx');
    assert.equal(await page.getAttribute('a:text("Register")', 'href'), 'Register.aspx?ReturnUrl=%2fAbout.aspx');
    await logIn(page, user, 'wrong-password');
    assert.match(await page.textContent('body'), /not successful/);
    await logIn(page, user, 'secret1');
    assert.match(page.url(), /\/About\.aspx$/);
    assert.match(await page.textContent('body'), /Welcome/);
    await page.close();
});

test('change password: anonymous goes to Log In, then the new password works and the old one fails', async () => {
    const page = await open('Account/ChangePassword.aspx');
    assert.match(page.url(), /Account\/Login\.aspx\?ReturnUrl=%2fAccount%2fChangePassword\.aspx/i);
    await logIn(page, user, 'secret1');
    await page.fill('input[id$="CurrentPassword"]', 'secret1');
    await page.fill('input[id$="_NewPassword"]', 'secret2');
    await page.fill('input[id$="ConfirmNewPassword"]', 'secret2');
    await page.click('input[type=submit]');
    // Mono's ChangePassword shows its success view and leaves the page by its Continue button.
    await page.click('input[id$="ContinuePushButton"]');
    assert.match(page.url(), /ChangePasswordSuccess\.aspx/);
    await logOut(page);
    await page.goto(process.env.SITE_URL + 'Account/Login.aspx');
    await logIn(page, user, 'secret1');
    assert.match(await page.textContent('body'), /not successful/);
    await logIn(page, user, 'secret2');
    assert.match(await page.textContent('body'), /Welcome/);
    await page.close();
});
