// The SDXDataGrid's search, sorting, paging, group by and edit template window on the sample's home page.
import { test } from 'node:test';
import assert from 'node:assert';
import { open, rows } from './browser.mjs';

const column = async (page, index) => (await rows(page)).map(row => row[index]);

test('search shows only the rows that contain the text, in all fields or in one', async () => {
    const page = await open('Default.aspx');
    await page.fill('.sdx-search', 'uk');
    assert.deepEqual(await column(page, 2), ['Alan Mercer', 'Derek Holm', 'Peter Wills', 'Lena Froud']);
    await page.selectOption('.sdx-search-field', 'Name');
    assert.deepEqual(await column(page, 2), []);
    await page.fill('.sdx-search', 'ar');
    assert.deepEqual(await column(page, 2), ['Helen Marsh', 'Selin Avar', 'Omar Ray Keller']);
    await page.fill('.sdx-search', '');
    assert.equal(await page.textContent('.sdx-page'), ' 1 / 2 ');
    await page.close();
});

test('a header click sorts by its column, as numbers for a number column, and a second click reverses', async () => {
    const page = await open('Default.aspx');
    await page.click('th:text("ID")');
    assert.deepEqual(await column(page, 1), ['1', '2', '4', '5', '6']);
    await page.click('th:text("ID")');
    assert.deepEqual(await column(page, 1), ['10', '9', '8', '7', '6']);
    await page.close();
});

test('paging goes forward and back and offers no page past the last', async () => {
    const page = await open('Default.aspx');
    assert.equal(await page.isDisabled('button:text("<< Previous")'), true);
    await page.click('button:text("Next >>")');
    assert.equal(await page.textContent('.sdx-page'), ' 2 / 2 ');
    assert.equal(await page.isDisabled('button:text("Next >>")'), true);
    await page.click('button:text("<< Previous")');
    assert.deepEqual(await column(page, 1), ['1', '2', '4', '5', '6']);
    await page.close();
});

test('a header dragged into the group-by area groups the rows by its values until it is taken out', async () => {
    const page = await open('Default.aspx');
    await page.locator('th:text("Country")').dragTo(page.locator('.sdx-groupby td'));
    assert.match(await page.textContent('.sdx-groupby'), /Country/);
    assert.deepEqual(await page.$$eval('tr.sdx-group', trs => trs.map(tr => tr.textContent)), ['Country: France', 'Country: Italy', 'Country: Turkey', 'Country: UK']);
    await page.click('.sdx-groupby-remove');
    assert.equal(await page.locator('tr.sdx-group').count(), 0);
    await page.close();
});

test('the edit template window edits the selected row, resizes, and its edit is saved', async () => {
    const page = await open('Default.aspx');
    await page.click('.sdx-grid tbody tr:nth-child(2) td.sdx-selector');
    await page.click('button:text("Edit")');
    const window = page.locator('.sdx-edit-window');
    assert.equal(await window.evaluate(element => getComputedStyle(element).resize), 'both');
    assert.equal(await page.inputValue('#Name'), 'Derek Holm');
    assert.equal(await page.inputValue('#Country'), '5');
    await page.fill('#Name', 'Derek Holmes');
    await page.check('#Married');
    await page.click('button:text("OK")');
    assert.equal(await window.isVisible(), false);
    assert.deepEqual((await column(page, 2))[1], 'Derek Holmes');
    await page.click('button:text("Save")');
    await page.waitForFunction(() => /Count/.test(document.querySelector('.sdx-message').textContent));
    assert.equal(await page.textContent('.sdx-message'), 'Modified Count:1\n');
    assert.deepEqual(page.errors, []);
    await page.close();
});
