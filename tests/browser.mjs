// Debian's Chromium, driven by playwright-core, against the site that run.mjs serves.
import { chromium } from 'playwright-core';

export const site = process.env.SITE_URL;

export async function open(path) {
    const browser = await chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--no-sandbox', '--disable-gpu',
        '--disable-background-networking', '--disable-component-update', '--disable-sync', '--no-first-run'] });
    const page = await browser.newPage();
    page.errors = [];
    page.on('pageerror', error => page.errors.push(error.message));
    await page.goto(site + path);
    page.close = () => browser.close();
    return page;
}

// The text of each cell of each data row the grid shows.
export const rows = page => page.$$eval('.sdx-grid tbody tr.sdx-row', trs => trs.map(tr => Array.from(tr.cells, cell => cell.textContent)));
