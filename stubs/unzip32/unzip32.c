/*
 * UNZIP32.DLL の代替（スタブ）: Windows 専用の Info-ZIP UNZIP32.DLL の代わりに、
 * Linux/Mono 上で unzip32.cs の DllImport("UNZIP32.DLL") から呼ばれる共有ライブラリ。
 * UnZip だけを持ち、unzip32.Extract が組み立てるコマンドライン
 *   -x -o -q --i "<ZIPファイル>" "<展開先フォルダ>\" *.*
 * から引用符で囲まれた 2 つのパスを取り出し（\ は / として扱う）、展開先フォルダを作って
 * アーカイブのすべてのファイルを上書きで展開する。展開は Debian の bsdtar（libarchive-tools）に任せる
 * （Debian の unzip は Windows で作った ZIP の日本語ファイル名を化けさせるため）。
 * ファイル名は UTF-8 フラグ付きならそのまま、それ以外は Shift_JIS（CP932）として読む。
 * 戻り値は 0 が成功、それ以外は bsdtar の終了コードで、出力は szOutput（dwSize まで）に返す。
 */
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <sys/wait.h>

/* 引用符で囲まれた次の文字列を dst に取り出し、\ を / に置き換える。見つからなければ NULL */
static const char *next_quoted(const char *p, char *dst, size_t size)
{
    const char *start = strchr(p, '"');
    if (start == NULL)
        return NULL;
    const char *end = strchr(start + 1, '"');
    if (end == NULL || (size_t)(end - start) > size)
        return NULL;
    size_t n = 0;
    for (const char *c = start + 1; c < end; c++)
        dst[n++] = (*c == '\\') ? '/' : *c;
    dst[n] = '\0';
    return end + 1;
}

int UnZip(void *hwnd, const char *szCmdLine, char *szOutput, int dwSize)
{
    char archive[4096], folder[4096];
    const char *p = next_quoted(szCmdLine, archive, sizeof(archive) - 1);
    if (p != NULL)
        p = next_quoted(p, folder, sizeof(folder) - 1);
    if (p == NULL) {
        snprintf(szOutput, dwSize, "コマンドラインが不正です: %s", szCmdLine);
        return 10;
    }

    int fds[2];
    if (pipe(fds) != 0)
        return 11;
    pid_t pid = fork();
    if (pid == 0) {
        dup2(fds[1], STDOUT_FILENO);
        dup2(fds[1], STDERR_FILENO);
        close(fds[0]);
        /* ファイル名を UTF-8 で書き出させる */
        char *envp[] = { "LC_ALL=C.UTF-8", "PATH=/usr/bin:/bin", NULL };
        execle("/bin/sh", "sh", "-c",
               "mkdir -p \"$2\" && exec bsdtar -x -f \"$1\" -C \"$2\" --options hdrcharset=CP932",
               "sh", archive, folder, (char *)NULL, envp);
        _exit(127);
    }
    close(fds[1]);

    int len = 0;
    ssize_t r;
    char buf[512];
    while ((r = read(fds[0], buf, sizeof(buf))) > 0) {
        for (ssize_t i = 0; i < r && len < dwSize - 1; i++)
            szOutput[len++] = buf[i];
    }
    if (dwSize > 0)
        szOutput[len] = '\0';
    close(fds[0]);

    int status = 0;
    if (pid < 0 || waitpid(pid, &status, 0) < 0)
        return 11;
    return WIFEXITED(status) ? WEXITSTATUS(status) : 12;
}
