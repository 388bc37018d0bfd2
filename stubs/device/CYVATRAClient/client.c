/* Stand-in for the device's \Windows\CYVATRAClient.dll, the settings client that the front end (002,
 * over RAPI) and UpdateAgent (027) call: SetSettings(text) runs the device agent with that text as
 * its arguments, as a child process: `mono <suite>/bin/RAPI_EXE/RAPI_EXE.exe SetSettings <text>`, and
 * returns the agent's exit code (-1 when it cannot be started). <suite> is $SUITE_ROOT, or else the
 * folder this library was built in (<suite>/stubs/device/build). No output data is returned. */
#define _GNU_SOURCE
#include "../common/state.h"
#include <dlfcn.h>
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <stdint.h>

extern char **environ;

static void suite_root(char *out, size_t len)
{
    const char *env = getenv("SUITE_ROOT");
    Dl_info info;
    int i;
    char *p;
    if (env && *env) { snprintf(out, len, "%s", env); return; }
    out[0] = 0;
    if (!dladdr((void *)suite_root, &info) || !info.dli_fname) return;
    snprintf(out, len, "%s", info.dli_fname);
    for (i = 0; i < 4 && (p = strrchr(out, '/')); i++) *p = 0;   /* lib, build, device, stubs */
}

int32_t SetSettings(uint32_t cbInput, const char *pInput, uint32_t *pcbOutput, void **ppOutput, void *stream, uint32_t reserved)
{
    char root[1024], exe[1200], text[1024], *argv[32], *save = NULL, *tok;
    int argc = 0, status = 0;
    pid_t pid;
    if (pcbOutput) *pcbOutput = 0;
    if (ppOutput) *ppOutput = NULL;
    if (cbInput >= sizeof text) cbInput = sizeof text - 1;
    memcpy(text, pInput ? pInput : "", pInput ? cbInput : 0);
    text[pInput ? cbInput : 0] = 0;
    stub_log("CYVATRAClient SetSettings %s", text);
    suite_root(root, sizeof root);
    snprintf(exe, sizeof exe, "%s/bin/RAPI_EXE/RAPI_EXE.exe", root);
    argv[argc++] = "mono";
    argv[argc++] = exe;
    argv[argc++] = "SetSettings";
    for (tok = strtok_r(text, " ", &save); tok && argc < 31; tok = strtok_r(NULL, " ", &save)) argv[argc++] = tok;
    argv[argc] = NULL;
    if (posix_spawnp(&pid, "mono", NULL, NULL, argv, environ) != 0) {
        stub_log("CYVATRAClient SetSettings -> -1 (%s not started)", exe);
        return -1;
    }
    if (waitpid(pid, &status, 0) != pid || !WIFEXITED(status)) status = -1;
    else status = WEXITSTATUS(status);
    stub_log("CYVATRAClient SetSettings -> %d", status);
    return status;
}
