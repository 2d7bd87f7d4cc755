/* Stand-in for the Windows shell's ShellExecute, built to libshell32.so beside the program, which
 * Mono loads for [DllImport("shell32.dll")]. It turns '\' into '/', prints the request (to the
 * file named by SHELL32_LOG when that is set, else to standard output), and starts <dir>/<file>
 * with its parameters when that is an executable file. It returns 33 on success and 2 when the
 * file is not there. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static void slashes(char *text)
{
    for (; text && *text; text++)
        if (*text == '\\')
            *text = '/';
}

int ShellExecute(void *hwnd, char *operation, char *file, char *parameters, char *directory, int show)
{
    char path[4096];
    const char *log_name = getenv("SHELL32_LOG");
    FILE *log = log_name ? fopen(log_name, "a") : stdout;
    size_t length;

    slashes(file);
    slashes(directory);
    length = directory ? strlen(directory) : 0;
    snprintf(path, sizeof path, "%s%s%s", length ? directory : "",
             length && directory[length - 1] != '/' ? "/" : "", file);
    if (log) {
        fprintf(log, "ShellExecute %s \"%s\" %s\n", operation, path, parameters ? parameters : "");
        fflush(log);
        if (log != stdout)
            fclose(log);
    }
    if (access(path, F_OK) != 0)
        return 2;
    if (access(path, X_OK) == 0 && fork() == 0) {
        execl("/bin/sh", "sh", "-c", "exec \"$0\" $1", path, parameters ? parameters : "", (char *)NULL);
        _exit(127);
    }
    return 33;
}
