/*
 * controller.c - STAND-IN for the game's server launcher ("controller.exe").
 * This is NOT the real controller. It only does what xrServerManager relies on:
 *
 *   controller.exe \dedicated\xrEngine.exe <server args...>
 *
 * The first argument names the server exe. Its last path part is the exe name
 * ('\' and '/' are separators; a Mono-mangled "dedicatedxrEngine.exe" loses
 * its "dedicated" prefix); the exe is then <folder of controller>/dedicated/<exe>.
 * It is started as a DIRECT child (fork + exec; a managed PE file, starting
 * with "MZ", is run as "mono <exe> args"), with the remaining arguments and the
 * inherited working directory. The controller waits for it and exits with its
 * exit code (128+signal if it was killed). SIGTERM/SIGINT/SIGHUP are passed on
 * to the child. Exit code 127 = the exe could not be started.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <signal.h>
#include <unistd.h>
#include <errno.h>
#include <sys/wait.h>

static pid_t child;

static void pass_on(int sig) { if (child > 0) kill(child, sig); }

int main(int argc, char **argv)
{
    char self[4096], exe[8300], magic[2] = { 0, 0 };
    const char *name, *c;
    char **args;
    ssize_t n;
    int i, st;
    FILE *f;

    if (argc < 2) { fprintf(stderr, "stand-in controller: usage: controller \\dedicated\\<exe> [args]\n"); return 127; }
    n = readlink("/proc/self/exe", self, sizeof self - 1);
    if (n <= 0) { fprintf(stderr, "stand-in controller: no /proc/self/exe\n"); return 127; }
    self[n] = 0;
    *strrchr(self, '/') = 0;

    name = argv[1];
    for (c = argv[1]; *c; c++) if (*c == '\\' || *c == '/') name = c + 1;
    if (name == argv[1] && strncasecmp(name, "dedicated", 9) == 0 && name[9]) name += 9;
    snprintf(exe, sizeof exe, "%s/dedicated/%s", self, name);

    /* argv for exec: [mono] exe args... NULL */
    args = calloc(argc + 2, sizeof *args);
    i = 0;
    if ((f = fopen(exe, "rb"))) { if (fread(magic, 1, 2, f) != 2) magic[0] = 0; fclose(f); }
    if (magic[0] == 'M' && magic[1] == 'Z') args[i++] = "mono";
    args[i++] = exe;
    memcpy(args + i, argv + 2, (argc - 2) * sizeof *args);

    signal(SIGTERM, pass_on);
    signal(SIGINT, pass_on);
    signal(SIGHUP, pass_on);
    child = fork();
    if (child < 0) { perror("stand-in controller: fork"); return 127; }
    if (child == 0) {
        execvp(args[0], args);
        fprintf(stderr, "stand-in controller: cannot start %s\n", exe);
        _exit(127);
    }
    while (waitpid(child, &st, 0) < 0)
        if (errno != EINTR) { perror("stand-in controller: waitpid"); return 127; }
    if (WIFEXITED(st)) return WEXITSTATUS(st);
    return 128 + WTERMSIG(st);
}
