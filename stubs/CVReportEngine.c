/* Stand-in for the native report engine (libCVReportEngine.so), which is not here: only the two
   functions WebReports calls, building a plain-text report from the request, user and type. */
#include <stdio.h>
#include <stdlib.h>

static const char *reportFormat = "Report %d for user %d: %s";

void OpenReport(const char *request, char **response, int *length, int userId, int requestType)
{
    int size = request[0] != '\0' ? snprintf(NULL, 0, reportFormat, requestType, userId, request) : 0;
    *response = malloc(size + 1);
    snprintf(*response, size + 1, reportFormat, requestType, userId, request);
    *length = size;
}

void CloseReport(char *handle)
{
    free(handle);
}
