// Starts the sample site (with the tests' own pages beside it), runs the tests against it, stops it.
import { spawn, spawnSync } from 'node:child_process';
import { cpSync, rmSync } from 'node:fs';

const root = new URL('..', import.meta.url).pathname;
const pages = root + '001_EvrerexWebControlsSamples/src/tests';
const port = process.env.PORT || '8091';
cpSync(root + 'tests/pages', pages, { recursive: true });
const site = spawn('bash', [root + '001_EvrerexWebControlsSamples/start.sh', port], { detached: true, stdio: 'inherit' });
const stop = () => { try { process.kill(-site.pid); } catch {} rmSync(pages, { recursive: true, force: true }); };
let code = 1;
try {
    const url = `http://127.0.0.1:${port}/`;
    for (let i = 0; i < 300; i++) {
        try { if ((await fetch(url + 'About.aspx')).ok) break; } catch {}
        await new Promise(resolve => setTimeout(resolve, 1000));
    }
    const tests = process.argv.length > 2 ? process.argv.slice(2) : ['tests/'];
    code = spawnSync('node', ['--test', '--test-concurrency=1', ...tests], {
        cwd: root, stdio: 'inherit', env: { ...process.env, SITE_URL: url } }).status;
} finally {
    stop();
}
process.exit(code);
