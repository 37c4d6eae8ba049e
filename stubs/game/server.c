/*
 * server.c - STAND-IN for the game's dedicated server (xrEngine.exe / XR_3DA.exe).
 * This is NOT the game. It only mimics what xrServerManager observes of a server:
 * a process that reads its command line, writes a log and runs until stopped,
 * killed or "crashed".
 *
 * Command line: any arguments; only "-fsltx <path>" is used. The path is taken
 * relative to the working directory (a bare name not found there is looked for
 * one folder up, in the game root); '\' becomes '/', and "..name" (Mono drops
 * the backslash of "..\name") is read as "../name".
 *
 * App-data root: from the fs-ltx, the last line that (trimmed, lower-cased,
 * ';' comment cut, length >= 18) starts with "$app_data_root$"; its value is the
 * last '|' field, trimmed, lower-cased, with '\' appended if missing, then '\'
 * turned into '/'. A leading drive "c:" is dropped; a relative value is taken
 * relative to the working directory.
 *
 * Log: <app_data_root>/logs/xray_<user>.log, <user> = passwd name of getuid()
 * (what Mono's Environment.UserName gives). Folders are created; the log is
 * truncated at start.
 *
 * Trigger files in <app_data_root>, polled every 100 ms:
 *   stop          deleted, then exit code 0 (clean stop)
 *   crash         deleted, FATAL ERROR / stack trace block written to the log,
 *                 exit code 3
 *   crash_always  NOT deleted, same crash (so every restart crashes at once;
 *                 remove it to let the server run again)
 * Without a trigger it runs until killed. Exit code 2 = fs-ltx/app-data/log
 * problem (message on stderr).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <unistd.h>
#include <pwd.h>
#include <time.h>
#include <errno.h>
#include <sys/stat.h>

static FILE *logf;

static void logln(const char *s) { fprintf(logf, "%s\n", s); fflush(logf); }

static void fix_path(char *p) /* '\' -> '/', "..x" -> "../x", drop "c:" */
{
    char *c;
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    if (isalpha((unsigned char)p[0]) && p[1] == ':') memmove(p, p + 2, strlen(p + 2) + 1);
    if (p[0] == '.' && p[1] == '.' && p[2] && p[2] != '/') {
        memmove(p + 3, p + 2, strlen(p + 2) + 1);
        p[2] = '/';
    }
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static void mkdirs(const char *path) /* mkdir -p of every parent of path */
{
    char buf[4096], *c;
    snprintf(buf, sizeof buf, "%s", path);
    for (c = buf + 1; *c; c++)
        if (*c == '/') { *c = 0; mkdir(buf, 0777); *c = '/'; }
}

static int exists(const char *dir, const char *name)
{
    char p[4096];
    snprintf(p, sizeof p, "%s%s", dir, name);
    return access(p, F_OK) == 0;
}

static void crash(const char *why)
{
    logln("! Cannot continue, see below");
    logln("");
    logln("FATAL ERROR");
    logln(" ");
    logln("[error]Expression    : <no expression>");
    logln("[error]Function      : xrServer::Update");
    logln("[error]File          : stand-in server.c");
    logln("[error]Line          : 1");
    fprintf(logf, "[error]Description   : %s\n", why);
    logln("[error]Arguments     : stand-in crash");
    logln(" ");
    logln("");
    logln("stack trace:");
    logln("");
    logln("0023:00401000 xrEngine.exe, xrServer::Update()");
    logln("0023:00402000 xrEngine.exe, WinMain()");
    fclose(logf);
    exit(3);
}

int main(int argc, char **argv)
{
    char fsltx[4096] = "", line[4096], root[4096] = "", val[4096] = "", logpath[4096], p[4096];
    struct passwd *pw = getpwuid(getuid());
    FILE *f;
    int i;

    for (i = 1; i + 1 < argc; i++)
        if (strcmp(argv[i], "-fsltx") == 0) snprintf(fsltx, sizeof fsltx, "%s", argv[i + 1]);
    if (!fsltx[0]) { fprintf(stderr, "stand-in server: no -fsltx argument\n"); return 2; }
    fix_path(fsltx);
    /* a bare name (SoC's "-fsltx fsgame.ltx") is looked for in the game root above bin too */
    if (!(f = fopen(fsltx, "r")) && fsltx[0] != '/' && strncmp(fsltx, "../", 3) != 0) {
        snprintf(p, sizeof p, "../%s", fsltx);
        snprintf(fsltx, sizeof fsltx, "%s", p);
        f = fopen(fsltx, "r");
    }
    if (!f) { fprintf(stderr, "stand-in server: cannot open %s\n", fsltx); return 2; }
    while (fgets(line, sizeof line, f)) {
        char *s = trim(line), *c, *last;
        for (c = s; *c; c++) *c = (char)tolower((unsigned char)*c);
        if ((c = strchr(s, ';'))) { *c = 0; s = trim(s); }
        if (strlen(s) < 18 || strncmp(s, "$app_data_root$", 15) != 0) continue;
        last = strrchr(s, '|');
        snprintf(val, sizeof val, "%s", trim(last ? last + 1 : s));
    }
    fclose(f);
    if (!val[0]) { fprintf(stderr, "stand-in server: no $app_data_root$ in %s\n", fsltx); return 2; }
    if (val[strlen(val) - 1] != '\\' && val[strlen(val) - 1] != '/') strcat(val, "\\");
    fix_path(val);
    snprintf(root, sizeof root, "%s", val);

    snprintf(logpath, sizeof logpath, "%slogs/xray_%s.log", root, pw ? pw->pw_name : "user");
    mkdirs(logpath);
    if (!(logf = fopen(logpath, "w"))) { fprintf(stderr, "stand-in server: cannot write %s\n", logpath); return 2; }
    fprintf(logf, "* Log file has been created: %s\n", logpath);
    logln("* STAND-IN dedicated server (not the game)");
    fprintf(logf, "* pid %d, parent %d, exe %s\n", (int)getpid(), (int)getppid(), argv[0]);
    fprintf(logf, "* fs-ltx %s, app-data root %s\n", fsltx, root);
    fprintf(logf, "command line:");
    for (i = 1; i < argc; i++) fprintf(logf, " %s", argv[i]);
    fprintf(logf, "\n");
    for (i = 1; i < argc; i++) fprintf(logf, "arg[%d] = %s\n", i, argv[i]);
    logln("Initializing File System...");
    logln("* Server started");

    for (;;) {
        struct timespec ts = { 0, 100 * 1000 * 1000 };
        if (exists(root, "crash_always")) crash("crash_always trigger file");
        if (exists(root, "crash")) {
            snprintf(p, sizeof p, "%scrash", root); unlink(p);
            crash("crash trigger file");
        }
        if (exists(root, "stop")) {
            snprintf(p, sizeof p, "%sstop", root); unlink(p);
            logln("* Server stopped (stop trigger file)");
            fclose(logf);
            return 0;
        }
        nanosleep(&ts, NULL);
    }
}
