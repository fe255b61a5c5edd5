// The SDXDataGrid on the sample's home page and on the tests' own pages: display, edit and save, the
// update post, a DataSourceID, a DataTable, and a page without a ScriptManager.
import { test } from 'node:test';
import assert from 'node:assert';
import { open, rows, site } from './browser.mjs';

test('the home page shows the nine users, with country names, over two pages', async () => {
    const page = await open('Default.aspx');
    const first = await rows(page);
    assert.deepEqual(first[0], ['\u00A0', '1', 'Alan Mercer', 'M', '27', '', '22/02/1978', 'UK', '']);
    assert.equal(await page.isChecked('.sdx-grid tbody tr:first-child input[type=checkbox]'), true);
    await page.click('button:text("Next >>")');
    const second = await rows(page);
    assert.equal(first.length + second.length, 9);
    assert.deepEqual(second.map(row => row[7]), ['USA', 'France', 'Turkey', 'Italy']);
    assert.deepEqual(page.errors, []);
    await page.close();
});

test('editing, adding and deleting rows and saving them reports the counts', async () => {
    const page = await open('Default.aspx');
    await page.click('.sdx-grid tbody tr:nth-child(2) td:nth-child(3)');
    await page.fill('.sdx-grid td input:not([disabled])', 'Derek Holmes');
    await page.press('.sdx-grid td input:not([disabled])', 'Enter');
    await page.click('.sdx-grid tbody tr:nth-child(2) td:nth-child(6)');
    await page.click('.sdx-grid td input[type=checkbox]:not([disabled])');
    assert.equal(await page.isChecked('.sdx-grid tbody tr:nth-child(2) input'), true);
    await page.click('.sdx-grid tbody tr:nth-child(3) td:nth-child(1)');
    await page.click('button:text("Delete")');
    await page.click('button:text("Add")');
    await page.click('.sdx-grid tbody tr.sdx-row:last-child td:nth-child(8)');
    await page.selectOption('.sdx-grid td select', { label: 'Ireland' });
    assert.equal((await rows(page)).pop()[7], 'Ireland');
    await page.click('button:text("Save")');
    await page.waitForFunction(() => /Count/.test(document.querySelector('.sdx-message').textContent));
    assert.deepEqual((await page.textContent('.sdx-message')).split('\n').filter(Boolean), ['Added Count:1', 'Modified Count:1', 'Deleted Count:1']);
    await page.click('button:text("Save")');
    assert.equal(await page.textContent('.sdx-message'), 'No changes to save.');
    assert.deepEqual(page.errors, []);
    await page.close();
});

test('an update post with a boolean, an empty and a missing value reaches OnUpdate with its row states', async () => {
    const row = (tag, married, note) => `<${tag}><ID>1</ID><Name>Ann</Name><Married>${married}</Married>${note}<SDXGridRowIndex>0</SDXGridRowIndex></${tag}>`;
    const data = '<?xml version="1.0" encoding="utf-8"?><DataSet TableName="Users"><Columns>'
        + ['ID:System.Int32', 'Name:System.String', 'Married:System.Boolean', 'Note:System.String'].map(column =>
            `<Column><Name>${column.split(':')[0]}</Name><DataType>${column.split(':')[1]}</DataType></Column>`).join('')
        + '</Columns>'
        + row('ModifiedOriginalData', 'true', '<Note></Note>') + row('Modified', 'false', '<Note></Note>')
        + row('Added', 'true', '').replace('>0<', '>9<') + '</DataSet>';
    const envelope = `<?xml version="1.0" encoding="utf-8"?><Envelope><Body><JLXGridResponse><Result><![CDATA[${data}]]></Result></JLXGridResponse></Body></Envelope>`;
    const response = await fetch(site + 'Default.aspx', { method: 'POST', headers: { 'Content-Type': 'application/x-www-form-urlencoded' },
        body: encodeURIComponent(envelope).replace('%3D', '=') });
    assert.deepEqual((await response.text()).split(/\r?\n/).filter(Boolean), ['true', 'Added Count:1', 'Modified Count:1']);
});

test('a grid on a SqlDataSource named by DataSourceID shows its rows and dates with a row height set, without the tools whose flags are off', async () => {
    const page = await open('tests/DataSource.aspx');
    assert.deepEqual(await rows(page), [['\u00A0', '1', 'Ann', '1980-02-22'], ['\u00A0', '2', 'Bob', '']]);
    assert.equal(await page.locator('.sdx-search, .sdx-groupby, .sdx-page, button').count(), 0);
    await page.click('.sdx-grid tbody td:nth-child(3)');
    assert.equal(await page.locator('.sdx-grid td input:not([disabled])').count(), 0);
    assert.deepEqual(page.errors, []);
    await page.close();
});

test('a grid on a DataTable of its own shows its decimal values, with the stylesheets under the default resource path', async () => {
    const page = await open('tests/DataTable.aspx');
    assert.deepEqual(await rows(page), [['\u00A0', 'Tea', '2.5']]);
    assert.deepEqual(await page.$$eval('link', links => links.map(link => link.getAttribute('href'))), ['sdxgrid/css/spIE.css', 'sdxgrid/css/style.css']);
    assert.deepEqual(page.errors, []);
    await page.close();
});

test('a page without a ScriptManager gets the control\'s own error', async () => {
    const response = await fetch(site + 'tests/NoScriptManager.aspx');
    assert.match(await response.text(), /Script manager is required!/);
});
