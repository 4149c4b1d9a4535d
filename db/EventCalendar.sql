-- The EventCalendar database for MariaDB. Loading it again keeps the data already there.
CREATE DATABASE IF NOT EXISTS EventCalendar;
USE EventCalendar;

CREATE TABLE IF NOT EXISTS `YEAR` (
    YearId INT AUTO_INCREMENT PRIMARY KEY,
    `Year` INT NOT NULL UNIQUE
);

CREATE TABLE IF NOT EXISTS `MONTH` (
    MonthId TINYINT UNSIGNED PRIMARY KEY,
    `Month` VARCHAR(20) NOT NULL
);

INSERT IGNORE INTO `MONTH` (MonthId, `Month`) VALUES
    (1, 'January'), (2, 'February'), (3, 'March'), (4, 'April'), (5, 'May'), (6, 'June'),
    (7, 'July'), (8, 'August'), (9, 'September'), (10, 'October'), (11, 'November'), (12, 'December');

CREATE TABLE IF NOT EXISTS `EVENT` (
    EventId INT AUTO_INCREMENT PRIMARY KEY,
    YearId INT NOT NULL,
    MonthId TINYINT UNSIGNED NOT NULL,
    `Date` VARCHAR(50) NOT NULL,
    Description VARCHAR(255) NOT NULL DEFAULT '',
    Link VARCHAR(255),
    Details TEXT,
    Image VARCHAR(255),
    FOREIGN KEY (YearId) REFERENCES `YEAR` (YearId),
    FOREIGN KEY (MonthId) REFERENCES `MONTH` (MonthId)
);

CREATE OR REPLACE PROCEDURE spGetMonths()
    SELECT MonthId, `Month` FROM `MONTH` ORDER BY MonthId;

CREATE OR REPLACE PROCEDURE spGetEvents(IN yearId INT, IN monthId TINYINT UNSIGNED)
    SELECT e.`Date`, e.Description, e.Link, e.Details, e.Image
    FROM `EVENT` e
    WHERE e.YearId = yearId AND e.MonthId = monthId
    ORDER BY e.EventId;

-- The program's user, on 127.0.0.1 only; the harness inserts and removes its own year's data with it.
CREATE USER IF NOT EXISTS 'eventcalendar'@'127.0.0.1' IDENTIFIED BY 'eventcalendar';
GRANT SELECT, INSERT, DELETE, EXECUTE ON EventCalendar.* TO 'eventcalendar'@'127.0.0.1';
