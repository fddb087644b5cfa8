/*
 * Stand-in for the OBD-II adaptor and the car behind it, a device these machines lack.
 * An ELM327-style command interpreter on standard input and output; socat joins it to a
 * pseudo-terminal linked as COM<n>, which the dashboard opens as its serial port:
 *
 *   socat PTY,link=COM5,rawer EXEC:"stubs/adapter speed=88 rpm=2500 coolant=92 advance=12.5"
 *
 * The car reports the values given, and only those: speed (km/h), rpm, coolant (deg C) and
 * advance (deg). Commands end with CR and are echoed while echo is on (ATZ sets it, ATE0 clears
 * it); every reply ends with the > prompt.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static const char *names[] = { "speed", "rpm", "coolant", "advance" };
static const int pids[] = { 0x0D, 0x0C, 0x05, 0x0E };
static double values[4];
static int given[4];

/* A data byte, held within 0..255 */
static int byte_of(double x)
{
	return x < 0 ? 0 : x > 255 ? 255 : (int)(x + 0.5);
}

/* Answers a mode 01 request for PID pid with the bytes the car gives for it */
static void answer_pid(int pid)
{
	int i, rpm;

	if (pid == 0) {
		unsigned long bitmap = 0;
		for (i = 0; i < 4; i++)
			if (given[i])
				bitmap |= 1UL << (32 - pids[i]);
		printf("41 00 %02lX %02lX %02lX %02lX", bitmap >> 24, bitmap >> 16 & 0xFF,
		       bitmap >> 8 & 0xFF, bitmap & 0xFF);
		return;
	}
	for (i = 0; i < 4 && pids[i] != pid; i++)
		;
	if (i == 4 || !given[i]) {
		printf("NO DATA");
		return;
	}
	printf("41 %02X ", pid);
	switch (pid) {
	case 0x0D: printf("%02X", byte_of(values[i])); break;
	case 0x0C:
		rpm = (int)(values[i] * 4 + 0.5);
		rpm = rpm < 0 ? 0 : rpm > 0xFFFF ? 0xFFFF : rpm;
		printf("%02X %02X", rpm >> 8, rpm & 0xFF);
		break;
	case 0x05: printf("%02X", byte_of(values[i] + 40)); break;
	case 0x0E: printf("%02X", byte_of((values[i] + 64) * 2)); break;
	}
}

static void answer(const char *cmd, int *echo)
{
	unsigned int pid;
	char rest;

	if (!strcmp(cmd, "ATZ")) {
		*echo = 1;
		printf("\rELM327 v1.5");
	} else if (!strcmp(cmd, "ATE0")) {
		*echo = 0;
		printf("OK");
	} else if (!strcmp(cmd, "ATL0") || !strncmp(cmd, "ATST", 4) || !strncmp(cmd, "ATSW", 4)
		   || !strncmp(cmd, "ATSR", 4)) {
		printf("OK");
	} else if (!strcmp(cmd, "ATDPN")) {
		printf("A3");
	} else if (strlen(cmd) == 4 && sscanf(cmd, "01%2x%c", &pid, &rest) == 1) {
		answer_pid(pid);
	} else {
		printf("?");
	}
}

int main(int argc, char **argv)
{
	char cmd[64];
	size_t n = 0;
	int c, i, j, echo = 1;

	for (i = 1; i < argc; i++)
		for (j = 0; j < 4; j++)
			if (!strncmp(argv[i], names[j], strlen(names[j])) && argv[i][strlen(names[j])] == '=') {
				values[j] = atof(argv[i] + strlen(names[j]) + 1);
				given[j] = 1;
			}

	while ((c = getchar()) != EOF) {
		if (echo)
			putchar(c);
		if (c != '\r') {
			if (n < sizeof cmd - 1 && !isspace(c))
				cmd[n++] = toupper(c);
			continue;
		}
		cmd[n] = '\0';
		n = 0;
		answer(cmd, &echo);
		printf("\r\r>");
		fflush(stdout);
	}
	return 0;
}
