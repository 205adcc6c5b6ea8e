# Linux panel stand-in behind run.sh: an SSH server on 127.0.0.1 whose SFTP is chrooted to the panel
# folder, running the few shell commands the designer's download sends, as a panel with no runtime
# running would: HmiServer -v prints $PANEL_FW_VERSION (default 1000), rm -f deletes the matching
# files under the folder, pkill/pgrep find nothing, sync and /root/hmirun.sh do nothing.
# The host key is generated at each start and kept in memory only; one line is printed once it listens.
import asyncio, glob, os, shlex, sys
import asyncssh

root = os.path.abspath(sys.argv[1])
for d in ('root/hmi/HmiRT/Project', 'mnt/HmiRT_install/hmi/Project', 'mnt/HmiRT_install/hmi/advertising'):
    os.makedirs(os.path.join(root, d), exist_ok=True)


class Panel(asyncssh.SSHServer):
    def begin_auth(self, username):
        return username != 'root' or 'SSH_PASS' in os.environ

    def password_auth_supported(self):
        return True

    def validate_password(self, username, password):
        return username == 'root' and password == os.environ.get('SSH_PASS')


def rm(args, err):
    status = 0
    for arg in [a for a in args if not a.startswith('-')]:
        path = os.path.join(root, os.path.normpath('/' + arg).lstrip('/'))
        for name in glob.glob(path) or ([path] if os.path.isdir(path) else []):
            if os.path.isdir(name):
                err.write("rm: cannot remove '%s': Is a directory\n" % arg)
                status = 1
            else:
                os.remove(name)
    return status


def run(process):
    words = []
    for w in shlex.split(process.command or ''):
        if w == '&' or '>' in w:
            break
        words.append(w)
    name = words[0] if words else ''
    if name == 'HmiServer' and words[1:] == ['-v']:
        process.stdout.write(os.environ.get('PANEL_FW_VERSION', '1000') + '\n')
        status = 0
    elif name == 'rm':
        status = rm(words[1:], process.stderr)
    elif name in ('pkill', 'pgrep'):
        status = 1
    elif name in ('sync', '/root/hmirun.sh'):
        status = 0
    else:
        process.stderr.write('sh: %s: not found\n' % name)
        status = 127
    process.exit(status)


async def main():
    await asyncssh.listen('127.0.0.1', int(sys.argv[2]), server_factory=Panel,
                          server_host_keys=[asyncssh.generate_private_key('ssh-ed25519')],
                          process_factory=run, encoding='utf-8', reuse_address=True,
                          sftp_factory=lambda chan: asyncssh.SFTPServer(chan, chroot=root.encode()))
    print('Linux panel stand-in on 127.0.0.1:%s, root %s' % (sys.argv[2], root), flush=True)
    await asyncio.Future()

asyncio.run(main())
